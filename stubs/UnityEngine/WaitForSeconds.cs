// Part of the Unity stand-in: the yield instructions; WaitForSeconds waits in scaled time (the Routine runner reads seconds).
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
