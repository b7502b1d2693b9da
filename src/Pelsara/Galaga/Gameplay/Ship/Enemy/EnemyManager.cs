using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    /// <summary>
    /// Tells listeners about enemies spawned on the field and enemies destroyed by the player.
    /// </summary>
    public class EnemyManager : MonoBehaviour
    {
        public event Action<EnemyShip> EnemyDestroyedByPlayerEvent;
        public event Action<EnemyShip> OnEnemySpawnedEvent;

        private void DispatchEnemyDestroyedByPlayer(EnemyShip enemyShip)
        {
            if (EnemyDestroyedByPlayerEvent != null)
                EnemyDestroyedByPlayerEvent(enemyShip);
        }

        private void DispatchEnemySpawned(EnemyShip enemyShip)
        {
            if (OnEnemySpawnedEvent != null)
                OnEnemySpawnedEvent(enemyShip);
        }
    }
}
