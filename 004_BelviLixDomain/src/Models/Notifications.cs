/*
 * Holds the app's list of notification entries, each made of a type and two display flags.
 * AddOrUpdateNotification replaces an entry of the same type instead of adding a second one.
 * CreateDefaultNotification seeds a list of three shown entries, and ResetShowNotification marks
 * every entry as shown again.
 */
using System.Collections.Generic;
using BelviLix.Domain;
using System.Linq;

namespace BelviLix.Domain.Models
{
    public class NotificationInfo
    {
        public NotificationType NotificationType { get; set; }

        /// <summary>
        /// Set to false for every seeded entry, and not changed by any method shown here.
        /// </summary>
        public bool IsNotificationOpenedOnce { get; set; }

        /// <summary>
        /// ResetShowNotification sets this back to true on every entry.
        /// </summary>
        public bool ShowNotification { get; set; }
    }

    /// <summary>
    /// Internal list of notification processed from API response and specific notifications
    /// </summary>
    public class InternalNotifications
    {
        /// <summary>
        /// The list of notifications
        /// </summary>
        public List<NotificationInfo> Notifications { get; set; }

        /// <summary>
        /// Initializes a new instance of <see cref="InternalNotifications"/>
        /// </summary>
        public InternalNotifications()
        {
            // Starts empty, so lookups and adds work without a null check until the setter
            // replaces the list.
            Notifications = new List<NotificationInfo>();
        }

        /// <summary>
        /// Adds or Updates Notification from the Notifications list
        /// </summary>
        /// <param name="info">instance of NotificationInfo</param>
        public void AddOrUpdateNotification(NotificationInfo info)
        {
            // Only the first entry of a matching type is removed, and the new entry is appended,
            // so an updated type moves to the end. Example: [Covid19, AccountUpdater] updated with
            // Covid19 becomes [AccountUpdater, Covid19].
            var notificationToUpdate = Notifications.FirstOrDefault(e => e.NotificationType == info.NotificationType);
            if (notificationToUpdate != null)
            {
                Notifications.Remove(notificationToUpdate);
            }

            Notifications.Add(info);
        }

        public static InternalNotifications CreateDefaultNotification()
        {
            // Seeds Covid19, AccountUpdater and PhonePayFree in that order, each unopened and
            // shown.
            var notifications = new InternalNotifications();

            notifications.Notifications.Add(new NotificationInfo()
            {
                NotificationType = NotificationType.Covid19,
                IsNotificationOpenedOnce = false,
                ShowNotification = true
            });

            notifications.Notifications.Add(new NotificationInfo()
            {
                NotificationType = NotificationType.AccountUpdater,
                IsNotificationOpenedOnce = false,
                ShowNotification = true
            });

            notifications.Notifications.Add(new NotificationInfo()
            {
                NotificationType = NotificationType.PhonePayFree,
                IsNotificationOpenedOnce = false,
                ShowNotification = true
            });

            return notifications;
        }

        public void ResetShowNotification()
        {
            // Notifications has a public setter and could be set to null, in which case this does
            // nothing.
            if (Notifications != null)
            {
                foreach(var notification in Notifications)
                {
                    notification.ShowNotification = true;
                }
            }
        }
    }
}
