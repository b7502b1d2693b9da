/*
 * Mission that counts player kills of one configured enemy type, listening to the enemy manager
 * from construction until completion or CleanUp. ChildInitialized comes last in the constructor
 * because IsCompleted reads GetGoalAmount, which needs killMissionConfig set.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data.Missions;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
   public class KillMission : Mission
   {
      private KillMissionConfig killMissionConfig;
      private ServiceReference<GameplayController> gameplayController;
      
      public KillMission(MissionData missionData, KillMissionConfig killMissionConfig) : base(missionData, killMissionConfig)
      {
         this.killMissionConfig = killMissionConfig;
         ChildInitialized();
      }

      protected override void StartTrackingProgress()
      {
         gameplayController.Reference.EnemyManager.EnemyDestroyedByPlayerEvent += OnEnemyDestroyedByPlayer;
      }
      
      protected override void StopTrackingProgress()
      {
         gameplayController.Reference.EnemyManager.EnemyDestroyedByPlayerEvent -= OnEnemyDestroyedByPlayer;
      }

      private void OnEnemyDestroyedByPlayer(EnemyShip enemyShip)
      {
         // Only a kill of the matching type adds progress. Every kill still triggers a completion
         // check, which has no effect until progress reaches AmountToKill.
         if (enemyShip.Type == killMissionConfig.MissionDataConfig.EnemyType)
            missionData.Progress += 1;
         CheckForCompletion();
      }

      public override int GetGoalAmount()
      {
         return killMissionConfig.MissionDataConfig.AmountToKill;
      }
   }
}
