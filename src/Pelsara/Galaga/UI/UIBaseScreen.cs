using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using UnityEngine;

namespace Pelsara.Galaga.UI
{
    /// <summary>
    /// Base for the screens the UIManager shows and hides by name. A screen's GameObject is active
    /// while it is shown. Before its first show the IOnScreenInitialize components under it are
    /// initialized; on each show and hide the IOnScreenShow and IOnScreenHide ones are told.
    /// </summary>
    public class UIBaseScreen : MonoBehaviour
    {
        protected ServiceReference<ILocalizationService> localizationService;
        private ServiceReference<UIManager> uiManager;

        private bool initialized;

        public virtual void Show()
        {
            if (!initialized)
            {
                initialized = true;
                foreach (IOnScreenInitialize component in GetComponentsInChildren<IOnScreenInitialize>(true))
                {
                    component.OnScreenInitialize(this);
                }
            }

            gameObject.SetActive(true);

            foreach (IOnScreenShow component in GetComponentsInChildren<IOnScreenShow>())
            {
                component.OnScreenShow();
            }
        }

        public virtual void Hide()
        {
            foreach (IOnScreenHide component in GetComponentsInChildren<IOnScreenHide>())
            {
                component.OnScreenHide();
            }

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Leaves this screen for the named one.
        /// </summary>
        public void TransiteTo(string screenName)
        {
            uiManager.Reference.ChangeScreenTo(screenName);
        }
    }
}
