// Part of the Unity stand-in: the event data handed to the pointer handlers.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// Created by PointerInput, which plays the event system's part.
        /// </summary>
        internal PointerEventData()
        {
        }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }
    }
}
