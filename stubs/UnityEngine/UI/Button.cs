// Part of the Unity stand-in: Button, whose onClick runs its listeners when clicked.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent clickedEvent = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get
            {
                if (clickedEvent == null)
                {
                    clickedEvent = new ButtonClickedEvent();
                }
                return clickedEvent;
            }
            set { clickedEvent = value; }
        }
    }
}
