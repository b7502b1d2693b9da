/*
 * Serializable pairing of a time value with the EnemySpawner for that group.
 */
using System;

namespace Pelsara.Galaga.Gameplay.Stage
{
    [Serializable]
    public struct StageSpawnGroup
    {
        public float time;
        public EnemySpawner enemySpawner;
    }
}
