using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Stage
{
    /// <summary>
    /// Spawns the enemies of one wave event, named by its key in the wave event balance. The caller
    /// places each enemy, so neither the key nor autoStart is kept.
    /// </summary>
    [Serializable]
    public class EnemySpawner
    {
        private ServiceReference<GameplayController> gameplayController;

        public EnemySpawner(string waveEventKey, bool autoStart)
        {
        }

        /// <summary>
        /// The enemy enters the field at the play-area position, through the EnemyManager.
        /// </summary>
        public EnemyShip SpawnIndividualEnemy(Enemy.Type type, Vector2 playAreaPosition)
        {
            GameplayController gameplay = gameplayController.Reference;
            Vector3 position = gameplay.FieldController.GetScreenPosition(playAreaPosition);
            return gameplay.EnemyManager.SpawnEnemy(type, position);
        }
    }
}
