// Part of the Prime31 Etcetera stand-in: the device's local notifications, printed one line each and kept while pending.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class EtceteraAndroid
    {
        private static readonly List<AndroidNotificationConfiguration> scheduledNotifications = new List<AndroidNotificationConfiguration>();

        /// <summary>
        /// Stand-in only: the notifications scheduled and not cancelled, in scheduling order.
        /// </summary>
        public static List<AndroidNotificationConfiguration> ScheduledNotifications
        {
            get { return scheduledNotifications; }
        }

        /// <summary>
        /// Schedules the notification; one with the same request code is replaced. Returns the
        /// request code.
        /// </summary>
        public static int scheduleNotification(AndroidNotificationConfiguration config)
        {
            scheduledNotifications.RemoveAll(n => n.requestCode == config.requestCode);
            scheduledNotifications.Add(config);
            Console.WriteLine("Notification: schedule " + config.requestCode + " in " + config.secondsFromNow + " s: " + config.title + " / " + config.tickerText);
            return config.requestCode;
        }

        public static void cancelNotification(int requestCode)
        {
            scheduledNotifications.RemoveAll(n => n.requestCode == requestCode);
            Console.WriteLine("Notification: cancel " + requestCode);
        }
    }
}
