using UnityEngine;

namespace Pelsara.Galaga.Utility
{
    /// <summary>
    /// Scrolls a ScrollRect so that a child comes into view.
    /// </summary>
    public class ScrollRectFocus : MonoBehaviour
    {
        public void Focus(RectTransform target)
        {
            // TODO ScrollRectFocus.Focus: scroll until the target is in view.
            throw new System.NotImplementedException();
        }
    }
}
