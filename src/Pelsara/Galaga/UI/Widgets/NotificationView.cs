using UnityEngine;

namespace Pelsara.Galaga.UI.Widgets
{
    /// <summary>
    /// Shows notification callouts on a menu element.
    /// </summary>
    public class NotificationView : MonoBehaviour
    {
        public void AddNotification(CalloutView callout, string messageKey)
        {
            // TODO NotificationView.AddNotification: show the callout with the localized message.
            throw new System.NotImplementedException();
        }
    }
}
