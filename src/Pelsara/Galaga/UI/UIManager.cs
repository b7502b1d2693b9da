using UnityEngine;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// Shows one screen at a time by name, keeps a stack of screens to go back to, and handles
    /// the back button.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public void ChangeScreenTo(string screenName)
        {
            // TODO UIManager.ChangeScreenTo: hide the current screen and show the named one.
            throw new System.NotImplementedException();
        }

        public UIBaseScreen GetScreenByName(string screenName)
        {
            // TODO UIManager.GetScreenByName: the screen with that name.
            throw new System.NotImplementedException();
        }

        public void ClearScreenStack()
        {
            // TODO UIManager.ClearScreenStack: forget the screens to go back to.
            throw new System.NotImplementedException();
        }

        public void AddScreenToStack(string screenName)
        {
            // TODO UIManager.AddScreenToStack: add the named screen to the screens to go back to.
            throw new System.NotImplementedException();
        }

        public void BlockBackButton()
        {
            // TODO UIManager.BlockBackButton: ignore the back button until AllowBackButton.
            throw new System.NotImplementedException();
        }

        public void AllowBackButton()
        {
            // TODO UIManager.AllowBackButton: let the back button work again.
            throw new System.NotImplementedException();
        }
    }
}
