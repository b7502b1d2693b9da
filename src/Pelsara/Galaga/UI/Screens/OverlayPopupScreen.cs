using System;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// A popup over the current screen with a localized title, such as "please wait". It is shown
    /// and hidden on its own, without changing the UIManager's current screen.
    /// </summary>
    public class OverlayPopupScreen : UIBaseScreen
    {
        private const string SCREEN_NAME = "OverlayPopupScreen";

        [SerializeField]
        private Text titleText;

        [SerializeField]
        private Button button;

        private Action onButton;

        public static void Show(string titleKey)
        {
            GetScreen().Open(titleKey, null);
        }

        public static new void Hide()
        {
            GetScreen().Close();
        }

        /// <summary>
        /// Shows the popup with a button; onButton runs when the button is pressed.
        /// </summary>
        public static void ShowWithButton(string titleKey, Action onButton)
        {
            GetScreen().Open(titleKey, onButton);
        }

        private static OverlayPopupScreen GetScreen()
        {
            return (OverlayPopupScreen)ServiceLocator.Instance.GetService<UIManager>().GetScreenByName(SCREEN_NAME);
        }

        private void Open(string titleKey, Action onButton)
        {
            this.onButton = onButton;
            titleText.text = localizationService.Reference.GetString(titleKey);
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnButton);
            button.gameObject.SetActive(onButton != null);
            base.Show();
        }

        private void Close()
        {
            onButton = null;
            base.Hide();
        }

        /// <summary>
        /// The handler is taken before it runs, so a handler that shows the popup again keeps its own.
        /// </summary>
        private void OnButton()
        {
            Action handler = onButton;
            onButton = null;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
