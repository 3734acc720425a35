/*
 * Wraps a transaction outcome in a PaymentTransactionResponse and posts it through the default
 * NSNotificationCenter. A successful transaction is copied into a fresh response by
 * ExternalSDKResponseObjectManager.Populate, while an error builds one from the message through
 * CreateErrorResponseWith and a factory. Both paths end in SendTransactionOutcomeNotification,
 * which boxes the response and posts it under a fixed notification name, with the response stored
 * under KEY_EVENTARGS in the user-info dictionary.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;

namespace IxnoVo
{
    static class ProcessOutOfScopeNotificationSender
    {
        internal const string KEY_EVENTARGS = "processOutOfScopeResult_Notification_Key";

        internal static void NotifyWithTransaction(ITransaction t)
        {
            Logger.Instance.LogMessage("Creating successful response from a transaction");
            Logger.Instance.LogMessage("Sending response...");

            IExternalSDKResponse response = new PaymentTransactionResponse();
            // The local is typed as the interface so it can be passed by ref; the cast below
            // throws InvalidCastException if Populate leaves another type in it.
            ExternalSDKResponseObjectManager.Populate(ref response, t);
            var netResponse = (PaymentTransactionResponse)response;

            SendTransactionOutcomeNotification(netResponse);
        }

        internal static void NotifyWithError(string message)
        {
            Logger.Instance.LogMessage("Creating response about error, with message - " + message);
            Logger.Instance.LogMessage("Sending response...");

            // The factory lets the manager create the concrete response type, which the cast below
            // relies on.
            var response = ExternalSDKResponseObjectManager.CreateErrorResponseWith(() => new PaymentTransactionResponse(), message);
            var netResponse = (PaymentTransactionResponse)response;

            SendTransactionOutcomeNotification(netResponse);
        }

        internal static void SendTransactionOutcomeNotification(PaymentTransactionResponse response)
        {
            Logger.Instance.LogMessage("Notification - start");
            var payload = NSObject.FromObject(response);

            // A null payload is only logged; the dictionary and the post still follow.
            if (payload == null)
                Logger.Instance.LogMessage("CRITICAL ERROR - boxing a notification payload resulted in null object. Make sure the object being boxed extends NSObject");

            Logger.Instance.LogMessage("Notification - preparing data");
            // This key differs from the card reader handler's key, so observers must read the key
            // that belongs to the notification name they receive.
            var dict = NSDictionary.FromObjectAndKey(payload, (NSString)KEY_EVENTARGS);

            Logger.Instance.LogMessage("Notification - pushing to Tag - IxnoVo_processOutOfScopeResult_callback_tag_OnTransaction");
            NSNotificationCenter.DefaultCenter.PostNotificationName("IxnoVo_processOutOfScopeResult_callback_tag_OnTransaction", null, dict);

            Logger.Instance.LogMessage("Notification - done");
        }
    }
}
