using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.Utility
{
    /// <summary>
    /// Scrolls a ScrollRect so that a child comes into view.
    /// </summary>
    public class ScrollRectFocus : MonoBehaviour
    {
        [SerializeField]
        private ScrollRect scrollRect;

        /// <summary>
        /// The content's children are laid out from top to bottom, so the target's place among them
        /// gives the vertical position: 1 at the first child, 0 at the last.
        /// </summary>
        public void Focus(RectTransform target)
        {
            Transform content = scrollRect.content;
            int index = 0;
            while (index < content.childCount && content.GetChild(index) != target)
            {
                index++;
            }
            if (index == content.childCount)
            {
                Debug.LogWarning("ScrollRectFocus: " + target.name + " is not in " + content.name);
                return;
            }
            scrollRect.verticalNormalizedPosition = content.childCount > 1 ? 1f - (float)index / (content.childCount - 1) : 1f;
        }
    }
}
