// Part of the Unity stand-in: ScrollRect, holding the content it scrolls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [SerializeField]
        private RectTransform scrollContent;

        public RectTransform content
        {
            get { return scrollContent; }
            set { scrollContent = value; }
        }
    }
}
