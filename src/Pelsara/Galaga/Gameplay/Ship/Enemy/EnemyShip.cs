using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    public class EnemyShip : MonoBehaviour
    {
        public delegate void ShipDestroyedDelegate(EnemyShip enemyShip, Enemy.RemoveCause removeCause);

        public event ShipDestroyedDelegate OnShipDestroyedEvent;

        [SerializeField]
        private Enemy.Type type;

        public Enemy.Type Type { get { return type; } }

        protected void DispatchShipDestroyed(Enemy.RemoveCause removeCause)
        {
            if (OnShipDestroyedEvent != null)
                OnShipDestroyedEvent(this, removeCause);
        }
    }
}
