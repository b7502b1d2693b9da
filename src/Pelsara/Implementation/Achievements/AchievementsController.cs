using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Implementation.Achievements
{
    /// <summary>
    /// Counts what happens in a run, for achievements and the run's analytics: kills by type,
    /// pickups by type, twin ships and the highest sector reached. The counts start again with each run.
    /// </summary>
    public class AchievementsController
    {
        private AchievementData currentRunAchievementData = new AchievementData();

        public AchievementData CurrentRunAchievementData
        {
            get { return currentRunAchievementData; }
        }

        public AchievementsController()
        {
            ServiceLocator.Instance.WaitForInstance<StageEventBusService>(stageEventBus => stageEventBus.OnGameStartEvent += OnGameStart);
            ServiceLocator.Instance.WaitForInstance<GameplayController>(gameplay =>
            {
                gameplay.EnemyManager.EnemyDestroyedByPlayerEvent += OnEnemyDestroyedByPlayer;
                gameplay.PickUpController.OnPickUpPickedUpEvent += OnPickUpPickedUp;
                gameplay.SectorController.OnSectorChangedEvent += OnSectorChanged;
                gameplay.Player.OnPlayerShipFormationChangeEvent += OnPlayerShipFormationChange;
            });
        }

        private void OnGameStart()
        {
            currentRunAchievementData = new AchievementData();
        }

        private void OnEnemyDestroyedByPlayer(EnemyShip enemyShip)
        {
            currentRunAchievementData.RegisterKill(enemyShip.Type);
        }

        private void OnPickUpPickedUp(PickUp pickUp)
        {
            currentRunAchievementData.RegisterPickUp(pickUp.Type);
        }

        /// <summary>
        /// Sectors are zero-based; the count is the one-based number of the highest one reached.
        /// </summary>
        private void OnSectorChanged(int sector)
        {
            if (sector + 1 > currentRunAchievementData.MaximumSectorReached)
                currentRunAchievementData.MaximumSectorReached = sector + 1;
        }

        private void OnPlayerShipFormationChange(List<PlayerShip> playerShips)
        {
            if (playerShips.Count == 2)
                currentRunAchievementData.TwinShipCount++;
        }
    }
}
