/*
 * Posts a scan-completed result to the default NSNotificationCenter under the name
 * BelvilixSDKCustomUI exports, wrapped in ProcessedNotificationEventArgs.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using IxnoVo;
using Foundation;

namespace IxnoVo
{
    static class BelvilixSDKCustomUIScanCompletedHandler
    {
        /// <summary>
        /// Observers must listen for this exact name: the one BelvilixSDKCustomUI exports.
        /// </summary>
        const string NSNotificationPayloadTag = "customUI_scanCompleted_Subscription_NSNotificationCenterName";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendNotification(BelvilixSDKCustomUIScanCompleted response)
        {
            var eventArgs = new NotificationEventArgs();
            eventArgs.UserInfo = new ProcessedNotificationEventArgs(response);
            // No userInfo dictionary is passed, unlike card reader notifications, so the payload
            // travels only inside eventArgs.
            var notif = new NSNotification(new NSString(NSNotificationPayloadTag), eventArgs);
            // Delivery to observers is synchronous on the calling thread, so this returns after
            // they finish.
            NSNotificationCenter.DefaultCenter.PostNotification(notif);
        }
    }
}
