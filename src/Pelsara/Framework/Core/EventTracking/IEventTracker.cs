/*
 * Typed event contract: listeners register and unregister per IEventData type, and Invoke takes an
 * owner and data with includeSelf false by default. A second RemoveListener overload takes only an
 * owner object.
 */
namespace Pelsara.Framework.Core.EventTracking
{
    public interface IEventTracker
    {
        void Invoke<T>(object owner, T data, bool includeSelf = false) where T : IEventData;

        void AddListener<T>(System.Action<T> callback) where T : IEventData;

        void RemoveListener<T>(System.Action<T> callback) where T : IEventData;	

        void RemoveListener(object owner);


    }
}
