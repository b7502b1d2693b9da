// Part of the Unity stand-in: PointerInput, which plays the event system's part for one pointer (no ray casting: every handler is under it).
using System;

namespace UnityEngine.EventSystems
{
    public static class PointerInput
    {
        // The pointer's data from its press to its release, handed to every event in between, and
        // where the pointer is.
        private static PointerEventData pointer;
        private static Vector2 pointerPosition;

        /// <summary>
        /// A press at position: a new pointer with no movement yet.
        /// </summary>
        public static void Down(Vector2 position)
        {
            pointer = new PointerEventData();
            pointerPosition = position;
            pointer.delta = Vector2.zero;
            PointerEventData data = pointer;
            Deliver<IPointerDownHandler>(handler => handler.OnPointerDown(data));
        }

        /// <summary>
        /// A release at position; the delta is the move since the last event. The pointer ends.
        /// </summary>
        public static void Up(Vector2 position)
        {
            PointerEventData data = Current();
            data.delta = new Vector2(position.x - pointerPosition.x, position.y - pointerPosition.y);
            pointer = null;
            Deliver<IPointerUpHandler>(handler => handler.OnPointerUp(data));
        }

        /// <summary>
        /// A move of the pointer by delta.
        /// </summary>
        public static void Drag(Vector2 delta)
        {
            PointerEventData data = Current();
            data.delta = delta;
            pointerPosition = new Vector2(pointerPosition.x + delta.x, pointerPosition.y + delta.y);
            Deliver<IDragHandler>(handler => handler.OnDrag(data));
        }

        private static PointerEventData Current()
        {
            if (pointer == null)
            {
                pointer = new PointerEventData();
                pointerPosition = Vector2.zero;
            }
            return pointer;
        }

        /// <summary>
        /// To every component of the handler type on an active GameObject that is enabled when its
        /// turn comes.
        /// </summary>
        private static void Deliver<T>(Action<T> send) where T : class
        {
            foreach (Component component in Engine.CollectActiveComponents())
            {
                T handler = component as T;
                if (handler != null && component.enableSent)
                {
                    send(handler);
                }
            }
        }
    }
}
