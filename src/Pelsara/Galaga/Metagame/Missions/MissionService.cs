/*
 * Keeps one current mission and replaces it over time. Awake subscribes to player data loads and
 * runs CheckMissionState, which rebuilds the saved mission or assigns a random new one. A timer
 * set to the mission's remaining seconds calls MissionTimeOver. That method replaces the mission
 * if it is unfinished or already claimed, so a completed but unclaimed mission stays until
 * ClaimMission restarts the timer. AssignNewMission cleans up the old mission, saves, restarts the
 * timer and raises OnNewMissionEvent.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Warping;
using System;
using UnityEngine;


namespace Pelsara.Galaga.Metagame.Missions
{
    [TweakableClass]
    public class MissionService : MonoBehaviour
    {
        #region Properties

        public delegate void NewMissionDelegate(Mission mission);
        /// <summary>
        /// Raised with the new mission after each AssignNewMission, not when a saved mission is
        /// simply rebuilt on load.
        /// </summary>
        public event NewMissionDelegate OnNewMissionEvent;

        private ServiceReference<WarpSectorService> warpSectorService;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        private ServiceReference<ConfigService> configService;

        private MissionFactory missionFactory = new MissionFactory();
        private Mission mission;
        private Routine missionEndRoutine;

        #endregion

        #region Monobehaviour

        private void Awake()
        {
            // Subscribing before the first check means every later reload of player data re-runs
            // the same check.
            playerSaveDataService.Reference.OnPlayerDataLoaded += OnPlayerDataLoaded;
            CheckMissionState();
        }

        void OnDestroy()
        {
            if (playerSaveDataService.CachedReference != null)
                playerSaveDataService.CachedReference.OnPlayerDataLoaded -= OnPlayerDataLoaded;
        }

        #endregion

        #region Methods

        void CheckMissionState()
        {
            string currentMissionID = playerSaveDataService.Reference.PlayerSaveData.MissionData.MissionID;

            // A null or empty saved ID means no mission exists yet.
            if (string.IsNullOrEmpty(currentMissionID))
            {
                AssignNewMission();
            }
            else
            {
                // A mission built before this load stops counting first.
                if (mission != null)
                    mission.CleanUp();
                mission = missionFactory.GetMission(currentMissionID);

                //Just in case
                if (!mission.IsCompleted())
                {
                    // An unfinished mission whose time has run out is replaced at once. A
                    // completed one is kept even after expiry, so it can still be claimed.
                    TimeSpan remaining = mission.GetTimeRemaining();
                    if (remaining.TotalSeconds <= 0)
                        AssignNewMission();
                }
            }

            // Both branches leave mission set. Remaining time is truncated to whole seconds, so
            // 90.7 seconds starts a 90 second timer.
            StartMissionEndRoutine((int)mission.GetTimeRemaining().TotalSeconds);
        }

        void OnPlayerDataLoaded()
        {
            CheckMissionState();
        }

        [TweakAction]
        void AssignNewMission()
        {
            string lastMissionID = string.Empty;

            if (mission != null)
            {
                // The outgoing mission's ID and the reached sector are both passed to
                // GetRandomMissionID.
                lastMissionID = mission.GetID();
                mission.CleanUp();
            }

            int currentSector = warpSectorService.Reference.GetReachedSector();
            string randomMissionID = configService.Reference.Config.MissionsConfig.GetRandomMissionID(lastMissionID, currentSector);

            mission = missionFactory.GetMission(randomMissionID);

            // Reset runs before Save, so whatever Reset writes into the shared saved data is
            // persisted by that call.
            mission.Reset();

            playerSaveDataService.Reference.Save();

            StartMissionEndRoutine((int)mission.GetTimeRemaining().TotalSeconds);

            DispatchOnNewMissionEvent();
        }

        void StartMissionEndRoutine(int seconds)
        {
            // Stops any pending timer so that only one MissionTimeOver callback is ever scheduled.
            if (missionEndRoutine != null)
            {
                missionEndRoutine.Stop();
            }

            missionEndRoutine = Routine.WaitForSeconds(seconds, true, MissionTimeOver);
        }

        void MissionTimeOver()
        {
            // An unfinished mission is replaced, and a completed and claimed one is also replaced.
            // A completed but unclaimed mission is kept and no new timer starts, so it waits for
            // ClaimMission.
            if (!mission.IsCompleted())
            {
                AssignNewMission();
            }
            else
            {
                if (mission.IsClaimed())
                {
                    AssignNewMission();
                }
            }
        }

        void DispatchOnNewMissionEvent()
        {
            // The null check covers the case where nothing has subscribed.
            if (OnNewMissionEvent != null)
                OnNewMissionEvent(mission);
        }

        #endregion

        #region Public

        public Mission GetCurrentMission()
        {
            return mission;
        }

        public void ClaimMission()
        {
            // Claiming an unfinished mission only logs an error and leaves the state unchanged.
            if (!mission.IsCompleted())
            {
                Debug.LogError("Cannot claim a mission that is not completed");
                return;
            }

            mission.Claim();

            // Restarting the timer lets MissionTimeOver see the claimed state and replace the
            // mission when its remaining time runs out.
            StartMissionEndRoutine((int)mission.GetTimeRemaining().TotalSeconds);
        }

        [TweakAction]
        public void CompleteCurrentMission()
        {
            mission.CheatComplete();
        }

        #endregion
    }
}
