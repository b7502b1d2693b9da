using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Widgets
{
    /// <summary>
    /// Shows notification callouts on a menu element. A callout stays until the element is hidden.
    /// </summary>
    public class NotificationView : MonoBehaviour
    {
        private readonly List<CalloutView> callouts = new List<CalloutView>();

        private ServiceReference<ILocalizationService> localizationService;

        /// <summary>
        /// Shows the callout with the localized message in its Text.
        /// </summary>
        public void AddNotification(CalloutView callout, string messageKey)
        {
            callout.GetComponentsInChildren<Text>(true)[0].text = localizationService.Reference.GetString(messageKey);
            callout.gameObject.SetActive(true);
            callouts.Add(callout);
        }

        private void OnDisable()
        {
            foreach (CalloutView callout in callouts)
            {
                if (callout != null)
                {
                    callout.gameObject.SetActive(false);
                }
            }
            callouts.Clear();
        }
    }
}
