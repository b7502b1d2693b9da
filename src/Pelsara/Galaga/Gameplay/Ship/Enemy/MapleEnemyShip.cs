using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    /// <summary>
    /// The maple, which teleports away when it is not shot in time.
    /// </summary>
    public class MapleEnemyShip : EnemyShip
    {
        [SerializeField]
        private float timeBeforeTeleport = 10f;

        private float timeOnField;
        private bool hasTeleported;

        public bool HasTeleported { get { return hasTeleported; } }

        private void Update()
        {
            if (hasTeleported)
                return;

            timeOnField += Time.deltaTime;
            if (timeOnField >= timeBeforeTeleport)
            {
                hasTeleported = true;
                Remove(Enemy.RemoveCause.LeftField);
            }
        }
    }
}
