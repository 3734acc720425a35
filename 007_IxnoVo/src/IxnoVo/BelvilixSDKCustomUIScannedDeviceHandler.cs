/*
 * Posts one scanned device to the default NSNotificationCenter as soon as it is reported, using
 * the name BelvilixSDKCustomUI exports.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using IxnoVo;
using Foundation;

namespace IxnoVo
{
    static class BelvilixSDKCustomUIScannedDeviceHandler
    {
        /// <summary>
        /// Observers must listen for this exact name: the one BelvilixSDKCustomUI exports.
        /// </summary>
        const string NSNotificationPayloadTag = "customUI_scannedDevice_Subscription_NSNotificationCenterName";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendNotification(BelvilixSDKCustomUIScannedDevice response)
        {
            var eventArgs = new NotificationEventArgs();
            eventArgs.UserInfo = new ProcessedNotificationEventArgs(response);
            // The device rides only inside eventArgs; there is no userInfo dictionary to read it
            // from.
            var notif = new NSNotification(new NSString(NSNotificationPayloadTag), eventArgs);
            // Observers run synchronously on the posting thread before this call returns.
            NSNotificationCenter.DefaultCenter.PostNotification(notif);
        }
    }
}
