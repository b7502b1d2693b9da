/*
 * Update timing choices: normal, fixed or end of frame.
 */
namespace Pelsara.Framework.Routines
{
    public enum UpdateType
    {
        Normal,
        Fixed,
        EndOfFrame
    }
}
