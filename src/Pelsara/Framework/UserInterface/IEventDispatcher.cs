/*
 * Four view lifecycle events, show, shown, hide and hidden, all declared as plain Action events.
 */
using System;

namespace Pelsara.Framework.UserInterface
{
    public interface IEventDispatcher
    {
        event Action onShowEvent;

        event Action onShownEvent;

        event Action onHideEvent;

        event Action onHiddenEvent;
    }
}
