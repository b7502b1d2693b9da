/*
 * Schedules and cancels Android local notifications through Prime31's EtceteraAndroid.
 * ClearAllNotifications cancels the three fixed IDs from the base class.
 * ScheduleLocalAndroidNotification builds a configuration with the delay in seconds, sound,
 * vibration, icon, colour and a group key, and uses the notification ID as the request code. The
 * base class's generic schedule and register methods do nothing here.
 */
using System;
using Prime31;


namespace Pelsara.Galaga.Notifications
{
    public class AndroidNotificationProvider : BaseNotificationProvider
    {
        public override void ClearAllNotifications()
        {
            EtceteraAndroid.cancelNotification(UPGRADE_NOTIFICATION_ID);
            EtceteraAndroid.cancelNotification(FREE_GACHA_NOTIFICATION_ID);
            EtceteraAndroid.cancelNotification(MAPLES_SPOTTED_NOTIFICATION_ID);
        }

        public void ScheduleLocalAndroidNotification(TimeSpan timeFromNow, string targetTitle, string targetMessage, int notificationID, string groupKey)
        {
            // The delay is truncated to whole seconds, so 90.9 seconds schedules at 90, and an
            // empty string is passed between title and message.
            AndroidNotificationConfiguration notificationConfiguration = new AndroidNotificationConfiguration((long)timeFromNow.TotalSeconds, targetTitle, string.Empty, targetMessage)
            {
                sound = true,
                vibrate = true,
                smallIcon = "ic_stat_galaga",
                color = 15416104,
                groupKey = groupKey
                
            };

            // The request code is set to the same IDs that ClearAllNotifications passes to
            // cancelNotification.
            notificationConfiguration.requestCode = notificationID;

            EtceteraAndroid.scheduleNotification(notificationConfiguration);
        }

        public override void RegisterForNotification()
        {
            //Do nothing for Android yet
        }

        public override void ScheduleLocalNotification(TimeSpan timeFromNow, string targetTitle, string targetMessage)
        {
            //Do Nothing
        }
    }
}
