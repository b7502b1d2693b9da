using System;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Stage
{
    /// <summary>
    /// Spawns the enemies of one wave event, named by its key in the wave event balance.
    /// </summary>
    [Serializable]
    public class EnemySpawner
    {
        [SerializeField]
        private string waveEventKey;

        [SerializeField]
        private bool autoStart;

        public EnemySpawner(string waveEventKey, bool autoStart)
        {
            this.waveEventKey = waveEventKey;
            this.autoStart = autoStart;
        }

        public EnemyShip SpawnIndividualEnemy(Enemy.Type type, Vector2 playAreaPosition)
        {
            // TODO EnemySpawner.SpawnIndividualEnemy: spawn one enemy of the type at the play-area position.
            throw new NotImplementedException();
        }
    }
}
