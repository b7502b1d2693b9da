/*
 * Adds an upgrade-ready callout to a notification view when the ability checker reports at least
 * one available, checking when the object is enabled and when the app resumes. isNotificationShown
 * latches after the first callout, so later checks return at once and each instance adds the
 * callout at most once.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization.UI;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.UI.Widgets;
using UnityEngine;

namespace Pelsara.Galaga.UI.Screens
{
    public sealed class UpgradesButtonNotificationController : MonoBehaviour
    {
        [SerializeField]
        NotificationView notificationView = null;
        [SerializeField]
        CalloutView calloutView = null;

        const string NOTIFICATION_MESSAGE = "UpgradeReady";

        ServiceReference<AbilityNotificationChecker> abilityNotificationChecker;

        bool isNotificationShown;

        void OnEnable()
        {
            TryShowUpgradeFinishedNotification();
        }

        void OnApplicationPause(bool isPaused)
        {
            if(isPaused == false)
            {
                TryShowUpgradeFinishedNotification();
            }
        }

        void TryShowUpgradeFinishedNotification()
        {
            if (isNotificationShown)
            {
                return;
            }

            int upgradesAvailableCount = abilityNotificationChecker.Reference.GetAbilityNotificationCount();

            // No messages to show
            if (upgradesAvailableCount == 0)
            {
                // Left false so a later enable or resume can still show the callout.
                isNotificationShown = false;
                return;
            }

            isNotificationShown = true;
            notificationView.AddNotification(calloutView, NOTIFICATION_MESSAGE);
        }
    }
}
