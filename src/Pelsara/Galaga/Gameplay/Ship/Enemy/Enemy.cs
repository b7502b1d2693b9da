namespace Pelsara.Galaga.Gameplay.Ship.Enemy
{
    /// <summary>
    /// The kinds of enemy and the ways an enemy leaves the field.
    /// </summary>
    public static class Enemy
    {
        /// <summary>
        /// Saved and compared with grid slot types as integers, so values must keep their order.
        /// </summary>
        public enum Type
        {
            Bee = 0,
            Butterfly = 1,
            BossGalaga = 2,
            Dragonfly = 3,
            Maple = 4
        }

        public enum RemoveCause
        {
            DestroyedByPlayer = 0,
            LeftField = 1,
            Cleared = 2
        }
    }
}
