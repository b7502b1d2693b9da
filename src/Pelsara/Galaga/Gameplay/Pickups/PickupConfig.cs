/*
 * Pickup settings: a tier, a chance per dead enemy, a cooldown and a maximum simultaneous count.
 */
namespace Pelsara.Galaga.Gameplay.Pickups
{
    public struct PickupConfig
    {
        public int tier;
        public float chancePerDeadEnemy;
        public float coolDown;
        public int maxSimultaneous;
    }
}
