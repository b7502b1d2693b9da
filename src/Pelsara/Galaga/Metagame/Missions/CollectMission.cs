/*
 * Mission that counts pickups of one configured type. ChildInitialized runs at the end of this
 * constructor rather than in the base one, because IsCompleted reads GetGoalAmount, which needs
 * collectMissionConfig already assigned. Tracking then lasts until the goal is met or CleanUp
 * runs.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Missions;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Pickups;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
   public class CollectMission : Mission
   {
      private CollectMissionConfig collectMissionConfig;
      private ServiceReference<GameplayController> gameplayController;
      
      public CollectMission(MissionData missionData, CollectMissionConfig collectMissionConfig) : base(missionData, collectMissionConfig)
      {
         this.collectMissionConfig = collectMissionConfig;
         ChildInitialized();
      }

      protected override void StartTrackingProgress()
      {
         gameplayController.Reference.PickUpController.OnPickUpPickedUpEvent += OnPickUpPickedUp;
      }
      
      protected override void StopTrackingProgress()
      {
         gameplayController.Reference.PickUpController.OnPickUpPickedUpEvent -= OnPickUpPickedUp;
      }

      private void OnPickUpPickedUp(PickUp pickUp)
      {
         PickUpType pickUpType = pickUp.Type;
         // Hyperspace coins count the same as ordinary coins, so a mission for Coins also advances
         // on them.
         if(pickUpType == PickUpType.HyperSpaceCoins)
            pickUpType = PickUpType.Coins;

         if (pickUpType == collectMissionConfig.MissionDataConfig.PickUpType)
            missionData.Progress += 1;
         // Runs on every pickup, matching or not. Nothing changes until progress reaches
         // AmountToCollect, and then tracking stops.
         CheckForCompletion();
      }

      public override int GetGoalAmount()
      {
         return collectMissionConfig.MissionDataConfig.AmountToCollect;
      }
   }
}
