/*
 * View contract that adds to the show and hide events; Show and Hide take optional callbacks, and
 * Hide can be instant.
 */
using System;
using Pelsara.Galaga.UI;

namespace Pelsara.Framework.UserInterface
{
    public interface IView : IEventDispatcher
    {
        void Show(Action callback = null);

        void Hide(bool instant = false, Action callback = null);
    }
}
