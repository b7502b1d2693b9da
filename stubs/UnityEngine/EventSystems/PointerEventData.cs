// Part of the Unity stand-in: the event data handed to the pointer handlers.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>
        /// Created by PointerInput, which plays the event system's part.
        /// </summary>
        internal PointerEventData()
        {
        }

        public Vector2 delta { get; set; }
    }
}
