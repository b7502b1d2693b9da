/*
 * A field enemy that can be taken off the field only once. Remove raises OnShipDestroyedEvent with
 * the cause before it destroys the game object, so listeners such as EnemyManager drop the ship
 * from their lists while it still exists.
 */
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    public class EnemyShip : MonoBehaviour
    {
        public delegate void ShipDestroyedDelegate(EnemyShip enemyShip, Enemy.RemoveCause removeCause);

        public event ShipDestroyedDelegate OnShipDestroyedEvent;

        [SerializeField]
        private Enemy.Type type;

        private bool removed;

        public Enemy.Type Type { get { return type; } }

        /// <summary>
        /// Takes the ship off the field once: listeners hear why, then the ship is destroyed.
        /// </summary>
        public void Remove(Enemy.RemoveCause removeCause)
        {
            if (removed)
                return;

            // Set before the dispatch, so a listener that calls Remove again returns at once and
            // the event is not raised twice.
            removed = true;
            DispatchShipDestroyed(removeCause);
            Destroy(gameObject);
        }

        private void DispatchShipDestroyed(Enemy.RemoveCause removeCause)
        {
            if (OnShipDestroyedEvent != null)
                OnShipDestroyedEvent(this, removeCause);
        }
    }
}
