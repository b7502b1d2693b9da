/*
 * Notification provider whose three operations do nothing, so any call routed through it has no
 * effect.
 */
using System;

namespace Pelsara.Galaga.Notifications
{
    public class NotSupportedPlatformNotificationProvider : BaseNotificationProvider
    {
        public override void ClearAllNotifications()
        {
            //Do Nothing
        }

        public override void ScheduleLocalNotification(TimeSpan timeFromNow, string targetTitle, string targetMessage)
        {
            //Do Nothing
        }

        public override void RegisterForNotification()
        {
            //Do Nothing
        }
    }
}
