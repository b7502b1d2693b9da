namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// Yielded from a Routine: waits the seconds in unscaled (real) time, so a time scale of 0 does
    /// not hold it back.
    /// </summary>
    public class WaitForRealSeconds
    {
        public WaitForRealSeconds(float seconds)
        {
            Seconds = seconds;
        }

        public float Seconds { get; private set; }
    }
}
