using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// Shows one screen at a time by name, keeps a stack of screens to go back to, and handles
    /// the back button. The screens are the UIBaseScreens under this GameObject, known by their
    /// GameObject's name; each starts hidden (inactive) until it is changed to.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        private readonly Dictionary<string, UIBaseScreen> screens = new Dictionary<string, UIBaseScreen>();
        private readonly List<string> screenStack = new List<string>();

        private UIBaseScreen currentScreen;
        private bool isBackButtonBlocked;

        /// <summary>
        /// Going to a screen leaves the current one on the stack; going to a screen already on the
        /// stack goes back to it, dropping it and those above it.
        /// </summary>
        public void ChangeScreenTo(string screenName)
        {
            if (GetScreenByName(screenName) == null)
            {
                Debug.LogWarning("UIManager: no screen " + screenName);
                return;
            }
            int stackIndex = screenStack.LastIndexOf(screenName);
            if (stackIndex >= 0)
            {
                screenStack.RemoveRange(stackIndex, screenStack.Count - stackIndex);
            }
            else if (currentScreen != null && currentScreen.name != screenName)
            {
                screenStack.Add(currentScreen.name);
            }
            ShowScreen(screenName);
        }

        public UIBaseScreen GetScreenByName(string screenName)
        {
            UIBaseScreen screen;
            if (!screens.TryGetValue(screenName, out screen) || screen == null)
            {
                screens.Clear();
                foreach (UIBaseScreen child in GetComponentsInChildren<UIBaseScreen>(true))
                {
                    screens[child.name] = child;
                }
                screens.TryGetValue(screenName, out screen);
            }
            return screen;
        }

        public void ClearScreenStack()
        {
            screenStack.Clear();
        }

        public void AddScreenToStack(string screenName)
        {
            screenStack.Add(screenName);
        }

        public void BlockBackButton()
        {
            isBackButtonBlocked = true;
        }

        public void AllowBackButton()
        {
            isBackButtonBlocked = false;
        }

        /// <summary>
        /// The back button (Escape) returns to the screen on top of the stack, unless it is blocked.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && !isBackButtonBlocked && screenStack.Count > 0)
            {
                string previousScreen = screenStack[screenStack.Count - 1];
                screenStack.RemoveAt(screenStack.Count - 1);
                ShowScreen(previousScreen);
            }
        }

        private void ShowScreen(string screenName)
        {
            UIBaseScreen screen = GetScreenByName(screenName);
            if (screen == null || screen == currentScreen)
            {
                return;
            }
            if (currentScreen != null)
            {
                currentScreen.Hide();
            }
            currentScreen = screen;
            screen.Show();
        }
    }
}
