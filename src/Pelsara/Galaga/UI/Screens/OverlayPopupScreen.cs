using System;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// A popup over the current screen with a localized title, such as "please wait".
    /// </summary>
    public class OverlayPopupScreen : UIBaseScreen
    {
        public static void Show(string titleKey)
        {
            // TODO OverlayPopupScreen.Show: show the popup with the title.
            throw new NotImplementedException();
        }

        public static new void Hide()
        {
            // TODO OverlayPopupScreen.Hide: hide the popup.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shows the popup with a button; onButton runs when the button is pressed.
        /// </summary>
        public static void ShowWithButton(string titleKey, Action onButton)
        {
            // TODO OverlayPopupScreen.ShowWithButton: show the popup with the title and a button calling onButton.
            throw new NotImplementedException();
        }
    }
}
