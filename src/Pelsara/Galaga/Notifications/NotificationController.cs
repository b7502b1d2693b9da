/*
 * Wraps a BaseNotificationProvider. The constructor creates an AndroidNotificationProvider, and
 * the public methods forward to it. Subclasses reach the provider through the protected field.
 */
using Pelsara.Framework.Core.ServiceLocator;
using System;
using UnityEngine;

namespace Pelsara.Galaga.Notifications
{
    public class NotificationController
    {
        #region Properties

        protected BaseNotificationProvider notificationProvider;

        #endregion

        #region CONSTRUCTOR

        public NotificationController()
        {
            // The provider is always the Android one, whatever the platform, and the cast in
            // GalagaNotificationController depends on this.
            notificationProvider = new AndroidNotificationProvider();
        } 

        #endregion

        #region Methods
        
        public void RegisterForNotification()
        {
            notificationProvider.RegisterForNotification();
        }
        
        public void CancelAllNotifications()
        {
            notificationProvider.ClearAllNotifications();
        }

        /// <summary>
        /// Virtual so that a subclass can change how generic notifications are scheduled.
        /// </summary>
        public virtual void ScheduleLocalNotification(TimeSpan timeFromNow, string targetTitle, string targetMessage)
        {
            notificationProvider.ScheduleLocalNotification(timeFromNow, targetTitle, targetMessage);
        }  
        #endregion
    }
}
