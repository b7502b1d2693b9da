/*
 * Steps through a sector's list of gameplay events. StartSector resets the event index and the
 * stage count, raises the sector-changed event and starts the first event. Each event is handed to
 * GameplayController, or to StageClearer first for Hyperspace, with GameplayEventCompleted as the
 * callback. When an event completes, the controller moves to the next event in the sector, then to
 * the next sector, and after the last sector it replays that sector from its first event. The
 * sector and eventIndexInSector fields are read by every public property, so CurrentSector is only
 * valid once StartSector has set an index within sectorData.
 */
using System.Collections.Generic;
using UnityEngine;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Galaga.Gameplay.Sector
{
    public class SectorController : MonoBehaviour
    {
        /// <summary>
        /// Receives the zero-based sector field, not SectorNumber.
        /// </summary>
        public delegate void SectorChangeDelegate(int sector);
        /// <summary>
        /// eventIndex is the zero-based position within the sector, and eventCount is the number of
        /// events in that sector.
        /// </summary>
        public delegate void GameplayEventDelegate(GameplayEvent gameplayEvent, int eventIndex, int eventCount);

        public event SectorChangeDelegate OnSectorChangedEvent;
        /// <summary>
        /// Raised only when advancing inside a sector. It is not raised for the first event of a
        /// sector or when a sector is repeated.
        /// </summary>
        public event GameplayEventDelegate OnStartNextGameplayEvent;

        [SerializeField]
        private List<SectorData> sectorData;

        [SerializeField]
        private StageClearer stageClearer;

        private ServiceReference<GameplayController> gameplayController;

        /// <summary>
        /// Zero-based index into sectorData. StartSector does no bounds check, so callers must pass
        /// a valid index.
        /// </summary>
        private int sector;
        private int eventIndexInSector;

        /// <summary>
        /// Starts at -1 and StartGameplayEvent increments it before each Stage event runs, so the
        /// first stage of a sector has index 0.
        /// </summary>
        private int stageIndex;
        /// <summary>
        /// Number of Stage entries in the current sector's event list, recounted whenever a sector
        /// starts.
        /// </summary>
        private int stageCount;

        public List<SectorData> SectorData { get { return sectorData; } }
        public int Sector { get { return sector; } }
        /// <summary>
        /// One-based form of the index for display, e.g. sector 0 gives 1.
        /// </summary>
        public int SectorNumber { get { return sector + 1; } }

        private GameplayEvent currentGameplayEvent = GameplayEvent.None;
        public GameplayEvent CurrentGameplayEvent { get { return currentGameplayEvent; } }

        public int TotalGameplayEvents { get { return CurrentSector.GameplayEvents.Count; } }

        public int StageIndex { get { return stageIndex; } }
        public int StageCount { get { return stageCount; } }

        public SectorData CurrentSector { get { return sectorData[sector]; } }
        public int CurrentGameplayEventIndex { get { return eventIndexInSector; } }
        public int GameplayEventCount { get { return CurrentSector.GameplayEvents.Count; } }
        /// <summary>
        /// Divides by the last index, e.g. index 2 of 5 events gives 2 / 4 = 0.5 and the final
        /// event gives 1. With a single event the divisor is zero and the float result is NaN.
        /// </summary>
        public float CurrentSectorProgress { get{ return (float)eventIndexInSector / (TotalGameplayEvents - 1); } }//Normalize between 0 - 1

        /// <summary>
        /// Raises OnSectorChangedEvent before the first event starts, and does not raise
        /// OnStartNextGameplayEvent for that first event.
        /// </summary>
        public void StartSector(int sector)
        {
            this.sector = sector;
            eventIndexInSector = 0;
            ResetStageProgress();

            DispatchSectorChanged();

            // A sector with an empty GameplayEvents list throws here, because index 0 is read
            // unconditionally.
            var gameplayEvent = CurrentSector.GameplayEvents[eventIndexInSector];

            StartGameplayEvent(gameplayEvent);
        }

        /// <summary>
        /// Example: events [Stage, Hyperspace, Stage, Boss] give stageCount 2 and stageIndex -1
        /// until the first Stage starts.
        /// </summary>
        private void ResetStageProgress()
        {
            stageIndex = -1;
            stageCount = 0;

            GameplayEvent gameplayEvent;

            for(int i = 0; i < CurrentSector.GameplayEvents.Count; i++)
            {
                gameplayEvent = CurrentSector.GameplayEvents[i];
                if(IsStageEvent(gameplayEvent))
                    stageCount++;
            }
        }

        private bool IsStageEvent(GameplayEvent gameplayEvent)
        {
            return gameplayEvent == GameplayEvent.Stage;
        }

        private void StartGameplayEvent(GameplayEvent gameplayEvent)
        {
            if(IsStageEvent(gameplayEvent))
                stageIndex++;

            // Every branch passes GameplayEventCompleted onward, directly or through StageCleared,
            // which keeps the completion chain running.
            switch(gameplayEvent)
            {
                case GameplayEvent.Stage:
                    gameplayController.Reference.StartStage(GameplayEventCompleted);
                    break;

                // Hyperspace takes two steps: StageClearer runs first, and only its callback
                // StageCleared starts hyperspace on GameplayController.
                case GameplayEvent.Hyperspace:
                    stageClearer.ClearStage(StageCleared);
                    break;

                case GameplayEvent.Boss:
                    gameplayController.Reference.StartBoss(GameplayEventCompleted);
                    break;

                // Any other value, including None, logs an error and runs a stage instead.
                // stageIndex is not incremented in this case, because IsStageEvent only matches
                // Stage.
                default:
                    Debug.LogError(string.Format("GameplayEvent {0} not implemented, starting stage instead", gameplayEvent));
                    gameplayController.Reference.StartStage(GameplayEventCompleted);
                    break;
            }

            // Set after the start call, so it holds the requested event, not Stage, when the
            // default branch was taken.
            currentGameplayEvent = gameplayEvent;
        }

        private void StageCleared()
        {
            gameplayController.Reference.StartHyperspace(GameplayEventCompleted);
        }

        /// <summary>
        /// Completion order: next event in this sector, else the first event of the next sector,
        /// else a replay of the current (last) sector.
        /// </summary>
        private void GameplayEventCompleted()
        {
            if(HasNextGameplayEvent())
                StartNextGameplayEvent();
            else if(HasNextSector())
                StartNextSector();
            else
                RepeatCurrentSector();
        }

        private bool HasNextGameplayEvent()
        {
            // Example: 4 events at index 3 gives 4 < 4, which is false, so the sector is finished.
            return eventIndexInSector + 1 < CurrentSector.GameplayEvents.Count;
        }

        private void StartNextGameplayEvent()
        {
            eventIndexInSector++;
            var gameplayEvent = CurrentSector.GameplayEvents[eventIndexInSector];

            StartGameplayEvent(gameplayEvent);
            // Listeners are notified after the event has already been started.
            DispatchStartNextGameEvent(gameplayEvent, eventIndexInSector, TotalGameplayEvents);
        }

        private bool HasNextSector()
        {
            return sector + 1 < sectorData.Count;
        }

        /// <summary>
        /// Unlike StartSector, the sector-changed event is raised here after the first event has
        /// started.
        /// </summary>
        private void StartNextSector()
        {
            sector = GetNextSector();
            eventIndexInSector = 0;
            ResetStageProgress();

            GameplayEvent gameplayEvent = CurrentSector.GameplayEvents[eventIndexInSector];

            StartGameplayEvent(gameplayEvent);
            DispatchSectorChanged();
        }

        /// <summary>
        /// Clamps at the last sector: with 3 sectors, index 2 returns 2 again.
        /// </summary>
        public int GetNextSector()
        {
            if (HasNextSector())
                return sector + 1;
            return sector;
        }

        /// <summary>
        /// Neither ResetStageProgress nor a sector-changed event runs here, so stageIndex keeps
        /// counting from its previous value.
        /// </summary>
        private void RepeatCurrentSector()
        {
            eventIndexInSector = 0;
            GameplayEvent gameplayEvent = CurrentSector.GameplayEvents[eventIndexInSector];

            StartGameplayEvent(gameplayEvent);
        }

        private void DispatchSectorChanged()
        {
            if(OnSectorChangedEvent != null)
                OnSectorChangedEvent(sector);
        }

        private void DispatchStartNextGameEvent(GameplayEvent gameplayEvent, int eventIndex, int eventCount)
        {
            if(OnStartNextGameplayEvent != null)
                OnStartNextGameplayEvent(gameplayEvent, eventIndex, eventCount);
        }

        public int GetOneGridStageEach()
        {
            return CurrentSector.OneGridStageEach;
        }

        /// <summary>
        /// Example: at index 2, steps -1 returns the event at index 1. Any index outside the list
        /// returns None instead of throwing.
        /// </summary>
        public GameplayEvent GetGameplayEventRelativeToCurrent(int steps)
        {
            var newEventIndex = eventIndexInSector + steps;
            List<GameplayEvent> currentSectorGameplayEvents = sectorData[sector].GameplayEvents;
            if(newEventIndex >= 0 && newEventIndex < currentSectorGameplayEvents.Count)
                return currentSectorGameplayEvents[newEventIndex];

            return GameplayEvent.None;
        }

        public bool IsLastSector()
        {
            return !HasNextSector();
        }
    }

    /// <summary>
    /// Serializable so sectors and their event lists can be edited on the component in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class SectorData
    {
        public string SectorName;
        public List<GameplayEvent> GameplayEvents;
        /// <summary>
        /// Returned as is by GetOneGridStageEach, with a default of 1.
        /// </summary>
        public int OneGridStageEach = 1;
    }
}
