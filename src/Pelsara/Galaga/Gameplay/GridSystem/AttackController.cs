using System.Collections.Generic;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    /// <summary>
    /// Sends enemies from a grid to attack the player, paced by the grid's difficulty. The dive itself
    /// is play; this keeps which ships are attacking.
    /// </summary>
    public class AttackController
    {
        private Grid grid;
        private GridDifficultyConfig difficulty;
        private GridStageConfig stageConfig;
        private List<EnemyShip> attackingShips = new List<EnemyShip>();
        private bool stopped;

        public AttackController(Grid grid, GridDifficultyConfig difficulty, GridStageConfig stageConfig)
        {
            this.grid = grid;
            this.difficulty = difficulty;
            this.stageConfig = stageConfig;
        }

        /// <summary>
        /// The ships out of their slots, attacking, until they are destroyed or Stop runs.
        /// </summary>
        public List<EnemyShip> AttackingShips { get { return attackingShips; } }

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
