/*
 * Lets a listener subscribe to an IEventDispatcher's events through RegisterEvents.
 */
namespace Pelsara.Framework.UserInterface
{
    public interface IEventListener
    {
        void RegisterEvents(IEventDispatcher dispatcher);
    }
}
