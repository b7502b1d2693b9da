// Part of the Unity stand-in: WaitForSeconds, which waits in scaled time (the Routine runner reads seconds).
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
