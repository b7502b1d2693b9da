/*
 * Counts friend rescues as mission progress. While tracking, each formation change of the player's
 * ships that leaves exactly two ships adds one to the saved progress, and completion is then
 * checked against AmountToRescue from the config. The base constructor receives the shared saved
 * data and the config. ChildInitialized runs only after this class's config field is set, so
 * GetGoalAmount can read it by then.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Missions;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Ship.Player;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
    public class RescueFriendMission : Mission
    {
        #region Properties

        ServiceReference<GameplayController> gameplayController;

        RescueFriendMissionConfig rescueFriendMissionConfig;

        #endregion

        #region CONSTRUCTOR

        public RescueFriendMission(MissionData missionData, RescueFriendMissionConfig rescueFriendMissionConfig) : base(missionData, rescueFriendMissionConfig)
        {
            this.rescueFriendMissionConfig = rescueFriendMissionConfig;

            ChildInitialized();
        }

        #endregion

        #region Override

        protected override void StartTrackingProgress()
        {
            // Subscribes to formation changes on the current player. StopTrackingProgress removes
            // the same handler from the same event.
            gameplayController.Reference.Player.OnPlayerShipFormationChangeEvent += OnPlayershipFormationChange;
        }

        protected override void StopTrackingProgress()
        {
            gameplayController.Reference.Player.OnPlayerShipFormationChangeEvent -= OnPlayershipFormationChange;
        }

        private void OnPlayershipFormationChange(List<PlayerShip> playerShips)
        {
            // Only a resulting formation of exactly two ships counts. Going from one to two adds
            // 1, and so does any other change that ends with two ships.
            if(playerShips.Count == 2)
            {
                missionData.Progress += 1;
            }

            // Completion is checked on every formation change, including those that added no
            // progress.
            CheckForCompletion();
        }

        public override int GetGoalAmount()
        {
            return rescueFriendMissionConfig.MissionDataConfig.AmountToRescue;
        }

        #endregion

    }
}
