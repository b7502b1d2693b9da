namespace Pelsara.Framework.Core.EventTracking
{
    /// <summary>
    /// Marks a type as event data for an IEventTracker.
    /// </summary>
    public interface IEventData { }
}
