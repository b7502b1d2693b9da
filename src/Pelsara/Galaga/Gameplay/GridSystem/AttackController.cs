using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    /// <summary>
    /// Sends enemies from a grid to attack the player, paced by the grid's difficulty.
    /// </summary>
    public class AttackController
    {
        private Grid grid;
        private GridDifficultyConfig difficulty;
        private GridStageConfig stageConfig;

        public AttackController(Grid grid, GridDifficultyConfig difficulty, GridStageConfig stageConfig)
        {
            this.grid = grid;
            this.difficulty = difficulty;
            this.stageConfig = stageConfig;
        }

        public void MakeEnemyAttack(EnemyShip ship)
        {
            // TODO AttackController.MakeEnemyAttack: send the ship out of its slot to attack.
            throw new System.NotImplementedException();
        }

        public void Stop()
        {
            // TODO AttackController.Stop: stop sending attacks.
            throw new System.NotImplementedException();
        }
    }
}
