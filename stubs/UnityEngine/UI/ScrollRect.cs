// Part of the Unity stand-in: ScrollRect, holding the content it scrolls and its vertical scroll position.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField]
        private RectTransform scrollContent;
        [SerializeField]
        private float scrollVerticalNormalizedPosition = 1f;

        public RectTransform content
        {
            get { return scrollContent; }
            set { scrollContent = value; }
        }

        /// <summary>
        /// The vertical scroll position, from 0 (bottom) to 1 (top).
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return scrollVerticalNormalizedPosition; }
            set { scrollVerticalNormalizedPosition = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}
