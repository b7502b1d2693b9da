// The play is a stand-in: the host reports what happens on the field (see the README).
using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.GridSystem;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Gameplay.Player;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Stage;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.StateMachine;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.StateMachine.Play;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Screens;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Holds the run's field components and runs the sector's stage, boss and hyperspace events,
    /// calling back when each one is completed. The play itself is a stand-in: the host reports what
    /// happens on the field, and a stage ends when its enemies are gone, a boss event when the boss is
    /// destroyed, hyperspace after its duration.
    /// </summary>
    public class GameplayController : MonoBehaviour
    {
        private const string GAME_SCREEN = "Game";
        private const string GAME_OVER_SCREEN = "GameOver";

        [SerializeField]
        private SectorController sectorController;

        [SerializeField]
        private StageFlow stageFlow;

        [SerializeField]
        private EnemyManager enemyManager;

        [SerializeField]
        private PickUpController pickUpController;

        [SerializeField]
        private FieldController fieldController;

        [SerializeField]
        private PlayerController player;

        [SerializeField]
        private GridController gridController;

        [SerializeField]
        private StageIntro stageIntro;

        [SerializeField]
        private StagesBalance stagesBalance;

        [SerializeField]
        private WaveEventBalance waveEventBalance;

        [SerializeField]
        private EnemyShip bossPrefab;

        [SerializeField]
        private float hyperspaceDuration = 6f;

        private ServiceReference<GameStateMachine> gameStateMachine;
        private ServiceReference<StageEventBusService> stageEventBusService;
        private ServiceReference<UIManager> uiManager;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        private ServiceReference<InGameCoinsController> coinsController;
        private ServiceReference<InGameCreditsController> creditsController;
        private ServiceReference<InGameWarpCapsulesController> warpCapsulesController;

        private int startingSector;
        private WarpType warpType;
        private bool wasWarpVideoAdProposed;

        private PlayStateMachine playStateMachine;
        private List<EnemyShip> eventEnemies = new List<EnemyShip>();
        private Action eventCompleted;
        private Routine eventRoutine;
        private int stagesStarted;

        public SectorController SectorController { get { return sectorController; } }
        public StageFlow StageFlow { get { return stageFlow; } }
        public EnemyManager EnemyManager { get { return enemyManager; } }
        public PickUpController PickUpController { get { return pickUpController; } }
        public FieldController FieldController { get { return fieldController; } }
        public PlayerController Player { get { return player; } }

        /// <summary>
        /// Zero-based sector the current run started in.
        /// </summary>
        public int StartingSector { get { return startingSector; } }

        /// <summary>
        /// How the run warped to its starting sector, None when it started at the first one.
        /// </summary>
        public WarpType WarpType { get { return warpType; } }

        public bool WasWarpVideoAdProposed { get { return wasWarpVideoAdProposed; } }

        private void Start()
        {
            GameStateMachine machine = gameStateMachine.Reference;
            machine.GetTransition<StartGameTransition>().OnStartTransitionEvent += OnStartGame;
            machine.GetTransition<EndGameTransition>().OnStartTransitionEvent += OnEndGame;
            machine.GetTransition<ResetGameTransition>().OnStartTransitionEvent += OnResetGame;
            player.OnPlayerDestroyedEvent += OnPlayerDestroyed;
        }

        private void OnDestroy()
        {
            GameStateMachine machine = gameStateMachine.CachedReference;
            if (machine != null)
            {
                machine.GetTransition<StartGameTransition>().OnStartTransitionEvent -= OnStartGame;
                machine.GetTransition<EndGameTransition>().OnStartTransitionEvent -= OnEndGame;
                machine.GetTransition<ResetGameTransition>().OnStartTransitionEvent -= OnResetGame;
            }
            player.OnPlayerDestroyedEvent -= OnPlayerDestroyed;
        }

        #region Run

        /// <summary>
        /// The game is told a run starts (the in-game currencies reset) and its screen shows, with no screen for the
        /// back button to return to; the intro waits for a touch once the game has entered play, on the next frame.
        /// The intro is the run's first event, so a run that ends or is reset before the touch drops it.
        /// </summary>
        private void OnStartGame()
        {
            playStateMachine = new PlayStateMachine();
            ServiceLocator.Instance.RegisterInstance(playStateMachine);
            stagesStarted = 0;
            player.ResetFormation();
            stageEventBusService.Reference.DispatchGameStart();
            uiManager.Reference.ChangeScreenTo(GAME_SCREEN);
            uiManager.Reference.ClearScreenStack();
            eventRoutine = Routine.Start(StartIntro(), this);
        }

        private IEnumerator StartIntro()
        {
            yield return null;
            eventCompleted = OnIntroComplete;
            stageIntro.SetStageIntroCallback(CompleteEvent);
        }

        private void OnIntroComplete()
        {
            playStateMachine.DoTransition<IntroCompletePlayTransition>();
            sectorController.StartSector(startingSector);
        }

        /// <summary>
        /// The last ship is lost: the run dies and ends, and the GameOver screen shows; only its buttons leave it.
        /// </summary>
        private void OnPlayerDestroyed()
        {
            StopEvent();
            gameStateMachine.Reference.DoTransition<DieGameTransition>();
            gameStateMachine.Reference.DoTransition<EndGameTransition>();
            uiManager.Reference.ChangeScreenTo(GAME_OVER_SCREEN);
            uiManager.Reference.ClearScreenStack();
        }

        /// <summary>
        /// The coins, credits and capsules collected in the run go to the save data.
        /// </summary>
        private void OnEndGame()
        {
            PlayerSaveData saveData = playerSaveDataService.Reference.PlayerSaveData;
            saveData.Coins.AddAmount(coinsController.Reference.Currency.Amount);
            saveData.Credits.AddAmount(creditsController.Reference.Currency.Amount);
            saveData.WarpCapsules.AddAmount(warpCapsulesController.Reference.Currency.Amount);
            playerSaveDataService.Reference.Save();
        }

        private void OnResetGame()
        {
            StopEvent();
            enemyManager.RemoveAll(Enemy.RemoveCause.Cleared);
            pickUpController.RemoveAll();
            playStateMachine = null;
            player.ResetFormation();
        }

        #endregion

        #region Gameplay events

        /// <summary>
        /// The stage's config goes to the stage listeners (the grid is chosen), then the enemies of its
        /// wave events spawn; those of waves that go to a grid take its slots. The stage ends when they
        /// are all gone.
        /// </summary>
        public void StartStage(Action onCompleted)
        {
            MovePlayStateTo<StagePlayState, ToStagePlayTransition>();
            StageConfig stageConfig = CreateStageConfig(stagesBalance.dataArray[stagesStarted % stagesBalance.dataArray.Length]);
            stagesStarted++;

            stageEventBusService.Reference.DispatchStageStart(stageConfig);
            stageFlow.StartStage();

            List<EnemyShip> spawned = new List<EnemyShip>();
            foreach (string waveEventKey in stageConfig.WaveEventKeys)
                SpawnWaveEvent(waveEventKey, spawned);

            Debug.Log(string.Format("Play: sector {0} stage {1} of {2}, {3}: {4} enemies", sectorController.SectorNumber, sectorController.StageIndex + 1, sectorController.StageCount, stageConfig.name, spawned.Count));
            TrackEventEnemies(spawned, onCompleted);
        }

        public void StartBoss(Action onCompleted)
        {
            MovePlayStateTo<BossPlayState, ToBossPlayTransition>();
            EnemyShip boss = enemyManager.Spawn(bossPrefab, fieldController.GetScreenPosition(new Vector2(0.5f, 0.8f)));
            Debug.Log(string.Format("Play: sector {0} boss", sectorController.SectorNumber));
            TrackEventEnemies(new List<EnemyShip> { boss }, onCompleted);
        }

        public void StartHyperspace(Action onCompleted)
        {
            MovePlayStateTo<HyperspacePlayState, ToHyperspacePlayTransition>();
            Debug.Log(string.Format("Play: sector {0} hyperspace", sectorController.SectorNumber));
            eventCompleted = onCompleted;
            eventRoutine = Routine.WaitForSeconds(hyperspaceDuration, false, CompleteEvent);
        }

        /// <summary>
        /// The play state changes only when the event differs from the current one: none leads to itself.
        /// </summary>
        private void MovePlayStateTo<TState, TTransition>() where TState : PlayState where TTransition : PlayTransition
        {
            if (!(playStateMachine.CurrentState is TState))
                playStateMachine.DoTransition<TTransition>();
        }

        private StageConfig CreateStageConfig(StagesBalanceData stageData)
        {
            StageConfig stageConfig = stageData.TYPE == Stage.Stage.Type.Grid
                ? ScriptableObject.CreateInstance<GridStageConfig>()
                : ScriptableObject.CreateInstance<StageConfig>();
            stageConfig.Initialize(stageData);
            return stageConfig;
        }

        /// <summary>
        /// Spawns the wave event's enemies (comma-separated Enemy.Type names) in a row across the field.
        /// </summary>
        private void SpawnWaveEvent(string waveEventKey, List<EnemyShip> spawned)
        {
            WaveEventBalanceData waveEvent = Array.Find(waveEventBalance.dataArray, data => data.Key == waveEventKey);
            if (waveEvent == null)
            {
                Debug.LogError("No wave event " + waveEventKey);
                return;
            }

            EnemySpawner spawner = new EnemySpawner(waveEventKey, true);
            string[] enemyTypes = waveEvent.Enemiestype.Split(',');
            Grid grid = gridController.CurrentGrid;
            for (int i = 0; i < enemyTypes.Length; i++)
            {
                Enemy.Type type = (Enemy.Type)Enum.Parse(typeof(Enemy.Type), enemyTypes[i].Trim(), true);
                Vector2 playAreaPosition = new Vector2((i + 1f) / (enemyTypes.Length + 1f), 1f);
                EnemyShip enemyShip = spawner.SpawnIndividualEnemy(type, playAreaPosition);
                if (grid != null && waveEvent.WAVETYPE == WaveEventConfig.Type.ToGrid)
                    grid.AttachEnemyToSlot(enemyShip);
                spawned.Add(enemyShip);
            }
        }

        private void TrackEventEnemies(List<EnemyShip> enemies, Action onCompleted)
        {
            eventCompleted = onCompleted;
            eventEnemies.AddRange(enemies);
            foreach (EnemyShip enemyShip in enemies)
                enemyShip.OnShipDestroyedEvent += OnEventEnemyRemoved;
            if (eventEnemies.Count == 0)
                CompleteEvent();
        }

        private void OnEventEnemyRemoved(EnemyShip enemyShip, Enemy.RemoveCause removeCause)
        {
            enemyShip.OnShipDestroyedEvent -= OnEventEnemyRemoved;
            eventEnemies.Remove(enemyShip);
            if (eventEnemies.Count == 0 && eventCompleted != null)
                CompleteEvent();
        }

        private void CompleteEvent()
        {
            Action completed = eventCompleted;
            eventCompleted = null;
            eventRoutine = null;
            if (completed != null)
                completed();
        }

        private void StopEvent()
        {
            if (eventRoutine != null)
                eventRoutine.Stop();
            eventRoutine = null;
            eventCompleted = null;
            foreach (EnemyShip enemyShip in eventEnemies)
                enemyShip.OnShipDestroyedEvent -= OnEventEnemyRemoved;
            eventEnemies.Clear();
        }

        #endregion
    }
}
