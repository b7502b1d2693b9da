/*
 * Re-raises the EventSystem's pointer down, up and drag callbacks as C# events. It keeps the
 * latest data for each and tracks whether the pointer is held. In cruise mode all real pointer
 * input is ignored and Pressing reports true. Switching cruise mode on fires a down event with
 * null data so listeners behave as if pressed. Switching it off fires nothing and leaves pressing
 * as it was before cruise began.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.Galaga.Gameplay.Input
{
    public class InputController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// The raw pressed state; it is not updated while cruise mode is on.
        /// </summary>
        private bool pressing;

        private PointerEventData dragPointerEventData;
        private PointerEventData pressPointerEventData;
        private PointerEventData releasePointerEventData;
        private bool cruiseMode;

        public PointerEventData DragPointerEventData
        {
            get { return this.dragPointerEventData; }
        }

        /// <summary>
        /// Cruise mode overrides the real state here.
        /// </summary>
        public bool Pressing
        {
            get
            {
                if (this.cruiseMode)
                {
                    return true;
                }
                return this.pressing;
            }
        }

        public PointerEventData PressPointerEventData
        {
            get { return this.pressPointerEventData; }
        }

        public PointerEventData ReleasePointerEventData
        {
            get { return this.releasePointerEventData; }
        }

        public delegate void PointerDataDelegate(PointerEventData pointerEventData);

        public event PointerDataDelegate OnPointerDownEvent;
        public event PointerDataDelegate OnPointerUpEvent;
        public event PointerDataDelegate OnPointerDragEvent;

        public void OnPointerDown(PointerEventData eventData)
        {
            if (this.cruiseMode)
            {
                return;
            }
            pressing = true;
            this.pressPointerEventData = eventData;
            this.DispatchOnPointerDownEvent(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (this.cruiseMode)
            {
                return;
            }
            pressing = false;
            this.releasePointerEventData = eventData;
            if (dragPointerEventData != null)
            {
                // Zeroing the stored delta means readers of DragPointerEventData see no leftover
                // movement after release.
                dragPointerEventData.delta = Vector2.zero;
            }
            this.DispatchOnPointerUpEvent(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (this.cruiseMode)
            {
                return;
            }
            this.dragPointerEventData = eventData;
            this.DispatchOnPointerDragEvent(eventData);
        }

        /// <summary>
        /// The null check is needed because an event with no subscribers is null.
        /// </summary>
        private void DispatchOnPointerDownEvent(PointerEventData eventData)
        {
            if (this.OnPointerDownEvent != null)
            {
                this.OnPointerDownEvent.Invoke(eventData);
            }
        }

        private void DispatchOnPointerUpEvent(PointerEventData eventData)
        {
            if (this.OnPointerUpEvent != null)
            {
                this.OnPointerUpEvent.Invoke(eventData);
            }
        }

        private void DispatchOnPointerDragEvent(PointerEventData eventData)
        {
            if (this.OnPointerDragEvent != null)
            {
                this.OnPointerDragEvent.Invoke(eventData);
            }
        }

        public void ToggleCruiseMode(bool enabled)
        {
            this.cruiseMode = enabled;
            if (enabled)
            {
                // OnPointerDownEvent listeners must therefore accept null event data.
                this.DispatchOnPointerDownEvent(null);
            }
        }
    }
}
