/*
 * Turns an integer card reader event code into a BelvilixCardReaderCallback and broadcasts it
 * through the default NSNotificationCenter. The callback is boxed with NSObject.FromObject and
 * placed in a user-info dictionary under KEY_EVENTARGS. It is then posted under a fixed
 * notification name, so observers must register for that name and read that key.
 */
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;

namespace IxnoVo
{
    static class ProcessOutOfScopeCardReaderCallbacksHandler
    {
        internal const string KEY_EVENTARGS = "processOutOfScopeCardReaderCallbacks_Notification_Key";

        /// <summary>
        /// The code must be one that FromCode recognises; the int values come from BelvilixCardReaderCallbackType.
        /// </summary>
        internal static void RaiseCallback(int code)
        {
            var callback = BelvilixCardReaderCallback.FromCode(code);
            SendCardReaderCallbackNotification(callback);
        }

        internal static void SendCardReaderCallbackNotification(BelvilixCardReaderCallback callback)
        {
            Logger.Instance.LogMessage("Callback notification - card reader event - start");
            var payload = NSObject.FromObject(callback);

            // A null payload is only logged; building the dictionary and posting still go ahead
            // after it.
            if (payload == null)
            {
                Logger.Instance.LogMessage(
                    $" {nameof(ProcessOutOfScopeCardReaderCallbacksHandler)} - {nameof(SendCardReaderCallbackNotification)} CRITICAL ERROR - boxing a callback notification payload resulted in null object. Make sure the object being boxed extends NSObject"
                );
            }

            Logger.Instance.LogMessage("Callback notification - preparing data");
            var dict = NSDictionary.FromObjectAndKey(payload, (NSString) KEY_EVENTARGS);

            // Posted with a null sender object; the payload travels only in the user-info
            // dictionary.
            NSNotificationCenter.DefaultCenter.PostNotificationName("IxnoVo_processOutOfScopeResult_callback_tag_OnCardReaderCallback", null, dict);

            Logger.Instance.LogMessage("Callback notification - card reader event - done");
        }
    }
}
