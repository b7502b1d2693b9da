using System.Collections.Generic;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    /// <summary>
    /// Keeps which of a grid's ships are attacking the player. When and how they dive is play, so the
    /// grid, its difficulty and its stage config go unused here.
    /// </summary>
    public class AttackController
    {
        private List<EnemyShip> attackingShips = new List<EnemyShip>();
        private bool stopped;

        public AttackController(Grid grid, GridDifficultyConfig difficulty, GridStageConfig stageConfig)
        {
        }

        /// <summary>
        /// The ship leaves its slot to attack; the grid frees the slot. Nothing is sent after Stop.
        /// </summary>
        public void MakeEnemyAttack(EnemyShip ship)
        {
            if (stopped || ship == null || attackingShips.Contains(ship))
                return;

            attackingShips.Add(ship);
            ship.OnShipDestroyedEvent += OnAttackingShipDestroyed;
        }

        public void Stop()
        {
            stopped = true;
            foreach (EnemyShip ship in attackingShips)
            {
                if (ship != null)
                    ship.OnShipDestroyedEvent -= OnAttackingShipDestroyed;
            }
            attackingShips.Clear();
        }

        private void OnAttackingShipDestroyed(EnemyShip ship, Enemy.RemoveCause removeCause)
        {
            ship.OnShipDestroyedEvent -= OnAttackingShipDestroyed;
            attackingShips.Remove(ship);
        }
    }
}
