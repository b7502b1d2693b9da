using UnityEngine;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// The player's currencies shown at the top of the menu screens.
    /// </summary>
    public class MenuCurrencyDisplay : MonoBehaviour
    {
        public enum VisibilityType
        {
            Visible,
            VisibleNoCoinButton,
            Hidden
        }

        public void ChangeVisibility(VisibilityType type)
        {
            // TODO MenuCurrencyDisplay.ChangeVisibility: show or hide the display and its coin button.
            throw new System.NotImplementedException();
        }
    }
}
