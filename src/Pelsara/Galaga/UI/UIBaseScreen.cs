using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using UnityEngine;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// Base for the screens the UIManager shows and hides by name.
    /// </summary>
    public class UIBaseScreen : MonoBehaviour
    {
        protected ServiceReference<ILocalizationService> localizationService;

        public virtual void Show()
        {
            // TODO UIBaseScreen.Show: show the screen and tell its IOnScreenShow components.
            throw new System.NotImplementedException();
        }

        public virtual void Hide()
        {
            // TODO UIBaseScreen.Hide: hide the screen and tell its IOnScreenHide components.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Leaves this screen for the named one.
        /// </summary>
        public void TransiteTo(string screenName)
        {
            // TODO UIBaseScreen.TransiteTo: change from this screen to the named one.
            throw new System.NotImplementedException();
        }
    }
}
