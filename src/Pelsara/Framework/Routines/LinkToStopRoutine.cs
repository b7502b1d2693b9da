namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// Yielded from a Routine: ties the given routine to it, so stopping the yielding routine stops
    /// this one too. The yielding routine goes on at once, without waiting a frame.
    /// </summary>
    public class LinkToStopRoutine
    {
        public LinkToStopRoutine(Routine routine)
        {
            Routine = routine;
        }

        public Routine Routine { get; private set; }
    }
}
