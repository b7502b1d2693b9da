/*
 * Abstract platform notification provider that holds the shared notification IDs and group keys.
 * Subclasses implement clearing, scheduling and registration.
 */
using System;

namespace Pelsara.Galaga.Notifications
{
    public abstract class BaseNotificationProvider
    {
        #region Constants

        /// <summary>
        /// Every upgrade notification is scheduled with this same ID 1, whichever ship or ability
        /// it is for.
        /// </summary>
        public const int UPGRADE_NOTIFICATION_ID = 1;
        public const string UPGRADE_NOTIFICATION_GROUP_KEY = "ship upgrade";
        
        public const int FREE_GACHA_NOTIFICATION_ID = 2;
        public const string FREE_GACHA_NOTIFICATION_GROUP_KEY = "free gacha";

        public const int MAPLES_SPOTTED_NOTIFICATION_ID = 4;
        public const string MAPLES_SPOTTED_NOTIFICATION_GROUP_KEY = "maples spotted";

        #endregion

        #region Methods
        
        public abstract void ClearAllNotifications();

        public abstract void ScheduleLocalNotification(TimeSpan timeFromNow, string targetTitle, string targetMessage);

        public abstract void RegisterForNotification();

        #endregion
    }
}
