/*
 * Wraps a card reader event code, and optionally a message, in a BelvilixCardReaderCallback and
 * posts it to the default NSNotificationCenter under
 * PaymentTransactionRequest.CardReaderCallbacksTag. Both overloads share one posting path, so
 * every card reader notification has the same shape.
 */
using BelviLix.Common;
using static BelviLix.Common.ExternalSDKConstants;
using BelviLix.Mobile.SDK.Common;
using Foundation;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace IxnoVo
{
    internal static class CardReaderCallbacksHandler
    {
        /// <summary>
        /// Observers read the callback from the notification's userInfo under this key, as
        /// BelvilixCardReaderCallback.CallbackCodeFromNSNotification does.
        /// </summary>
        private const string KEY_EVENTARGS = "processOutOfScopeCardReaderCallbacks_Notification_Key";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseCallback(CardReaderCallbacks.EventCode eventCode)
        {
            // message keeps its default here; only the two-argument overload fills it.
            var eventObject = new BelvilixCardReaderCallback() { eventCode = eventCode };

            InternalRaiseCallback(eventObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RaiseCallback(CardReaderCallbacks.EventCode code, string message)
        {
            var eventObject = new BelvilixCardReaderCallback() { eventCode = code, message = message };

            InternalRaiseCallback(eventObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InternalRaiseCallback(BelvilixCardReaderCallback callback)
        {
            var eventArgs = new NotificationEventArgs();
            eventArgs.UserInfo = new ProcessedNotificationEventArgs(callback);

            // The callback is attached twice, inside eventArgs and in a one-entry userInfo
            // dictionary under KEY_EVENTARGS, which is where observers look it up.
            var notif = new NSNotification(new NSString(PaymentTransactionRequest.CardReaderCallbacksTag), eventArgs, NSDictionary.FromObjectAndKey(callback, new NSString(KEY_EVENTARGS)));

            NSNotificationCenter.DefaultCenter.PostNotification(notif);
        }

    }
}
