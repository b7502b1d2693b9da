/*
 * Handle for a routine, with Running and Stopped flags and a Stop method.
 */
namespace Pelsara.Framework.Routines
{
    public interface IRoutineYield
    {
        bool Running { get; }
        bool Stopped { get; }
        void Stop();
    }
}
