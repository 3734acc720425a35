/*
 * Wraps either a transaction or an error message in a PaymentTransactionResponse and posts it on
 * the default NSNotificationCenter, so success and failure share one notification name.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace IxnoVo
{
    internal static class TransactionCallbackHandler
    {
        /// <summary>
        /// Used as the notification name, not a userInfo key: observers must subscribe to this
        /// string to receive outcomes.
        /// </summary>
        private const string KEY_EVENTARGS = "TransactionCallbackHandler_Notification_Key";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyWithTransaction(ITransaction t)
        {
            var response = new PaymentTransactionResponse(t);

            SendTransactionOutcomeNotification(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyWithError(string message)
        {
            var response = new PaymentTransactionResponse(message);

            SendTransactionOutcomeNotification(response);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendTransactionOutcomeNotification(PaymentTransactionResponse response)
        {
            NotificationEventArgs eventArgs = new NotificationEventArgs();
            eventArgs.UserInfo = new ProcessedNotificationEventArgs(response);

            // No userInfo dictionary is attached, so the response is reachable only through
            // eventArgs.
            var notif = new NSNotification(new NSString(KEY_EVENTARGS), eventArgs);
            NSNotificationCenter.DefaultCenter.PostNotification(notif);
        }
    }
}
