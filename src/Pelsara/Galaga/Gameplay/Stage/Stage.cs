namespace Pelsara.Galaga.Gameplay.Stage
{
    /// <summary>
    /// One stage of a sector.
    /// </summary>
    public class Stage
    {
        /// <summary>
        /// Saved as its integer value in the stage balance rows.
        /// </summary>
        public enum Type
        {
            Grid = 0,
            Waves = 1
        }
    }
}
