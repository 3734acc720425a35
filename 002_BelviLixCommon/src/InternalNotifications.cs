using System.Collections.Generic;
using System.Linq;
using BelviLix.Mobile.Common;


namespace BelviLix.Common
{
    public class InternalNotifications:INeedSourceGeneratorWithSTJ
    {
        /// <summary>
        /// Collection that holds our notifications
        /// <remarks> Not immutable</remarks>
        /// </summary>
        public List<NotificationInfo> Notifications { init; get; }

        /// <summary>
        /// using the method to push notifications preferred instead of using this constructor.
        /// </summary>
        public InternalNotifications()
        {
            // Starts empty; an object initializer can still replace the list, since the property
            // is init-only.
            Notifications = new List<NotificationInfo>();
        }

        /// <summary>
        /// By avoiding replacing the Model via the Deep Copy via the 'copy with' pattern we can keep the state of the send over notification from the server
        /// from the api without handling two entities. Only preset on the client now.
        /// </summary>
        public void AddOrUpdateNotification(NotificationInfo info)
        {
            // Matching is by NotificationId only. The incoming instance replaces the stored one as
            // a whole; the two are not merged.
            if (Notifications.Any(x => x.NotificationId == info.NotificationId))
            {
                NotificationInfo match = Notifications.First(x => x.NotificationId == info.NotificationId);
                int indexOf = Notifications.IndexOf(match);
                Notifications.RemoveAt(indexOf);
                // Inserting at the old index keeps the list order. Only the first entry with that
                // id is replaced.
                Notifications.Insert(indexOf, info);
            }
            else
            {
                Notifications.Add(info);
            }
        }

        /// <summary>
        /// Reset notification show state
        /// </summary>
        public void ResetShowNotification()
        {
            // Every notification, shown or not, has TimesShown raised by one and ShowNotification
            // cleared.
            foreach (NotificationInfo notification in Notifications)
            {
                // Increment number of times showed.

                notification.TimesShown++;
                notification.ShowNotification = false;
            }
        }

    }
}
