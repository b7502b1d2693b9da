namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    /// <summary>
    /// The maple, which teleports away when it is not shot in time.
    /// </summary>
    public class MapleEnemyShip : EnemyShip
    {
        // TODO MapleEnemyShip.HasTeleported: set when the maple teleports away.
        private bool hasTeleported;

        public bool HasTeleported { get { return hasTeleported; } }
    }
}
