namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// One wave of enemies entering the field.
    /// </summary>
    public class WaveEventConfig
    {
        /// <summary>
        /// Saved as its integer value in the wave event balance rows.
        /// </summary>
        public enum Type
        {
            ToGrid = 0,
            FlyThrough = 1
        }
    }
}
