using System;
using System.Collections.Generic;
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

        /// <summary>
        /// One prefab for each enemy type.
        /// </summary>
        [SerializeField]
        private EnemyShip[] enemyPrefabs;

        private List<EnemyShip> enemies = new List<EnemyShip>();

        /// <summary>
        /// The enemies on the field, in the order they spawned.
        /// </summary>
        public List<EnemyShip> Enemies { get { return enemies; } }

        public EnemyShip SpawnEnemy(Enemy.Type type, Vector3 position)
        {
            for (int i = 0; i < enemyPrefabs.Length; i++)
            {
                if (enemyPrefabs[i].Type == type)
                    return Spawn(enemyPrefabs[i], position);
            }

            Debug.LogError("No enemy prefab of type " + type);
            return null;
        }

        public EnemyShip Spawn(EnemyShip prefab, Vector3 position)
        {
            EnemyShip enemyShip = Instantiate(prefab);
            enemyShip.transform.position = position;
            enemies.Add(enemyShip);
            enemyShip.OnShipDestroyedEvent += OnShipDestroyed;
            DispatchEnemySpawned(enemyShip);
            return enemyShip;
        }

        /// <summary>
        /// Takes every enemy off the field, for the given cause.
        /// </summary>
        public void RemoveAll(Enemy.RemoveCause removeCause)
        {
            foreach (EnemyShip enemyShip in enemies.ToArray())
                enemyShip.Remove(removeCause);
        }

        private void OnShipDestroyed(EnemyShip enemyShip, Enemy.RemoveCause removeCause)
        {
            enemyShip.OnShipDestroyedEvent -= OnShipDestroyed;
            enemies.Remove(enemyShip);
            if (removeCause == Enemy.RemoveCause.DestroyedByPlayer)
                DispatchEnemyDestroyedByPlayer(enemyShip);
        }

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
