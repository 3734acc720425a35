/*
 * Turns a Foundation notification into a card reader status object for Objective-C callers, and
 * publishes the status codes those callers compare against. The unwrap method reads the
 * notification's userInfo under one fixed key and returns the object stored there. When userInfo
 * is missing or lacks that key, it returns an object holding the invalid-callback code rather than
 * null, so callers get a code to compare instead of nil. BelvilixCardReaderCallbackType only
 * forwards values from the shared EventCode constants, so both sides use the same numbering.
 */
using BelviLix.Mobile.iOS.SDK;
using Foundation;
using EventCode = BelviLix.Mobile.SDK.Common.ExternalSDKConstants.ProcessOutOfScope_CardReaderCallbacks.EventCode;

namespace IxnoVo
{
    /// <summary>
    /// Exposes a single integer code to Objective-C; compare it against the values published by
    /// BelvilixCardReaderCallbackType.
    /// </summary>
    [Register("BelvilixCardReaderCallback")]
    public partial class BelvilixCardReaderCallback : NSObject
    {
        /// <summary>
        /// The private setter means the value is fixed at construction, and Objective-C can only
        /// read it through the exported "code" selector.
        /// </summary>
        [Export("code")]
        public int Code { get; private set; }

        [Export("unwrap:callbackNotification")]
        public static BelvilixCardReaderCallback CallbackCodeFromNSNotification(NSNotification callbackCodeNotification)
        {
            var userInfo = callbackCodeNotification.UserInfo;

            if (userInfo == null)
            {
                Logger.Instance.LogMessage("Callback code notification userInfo is empty.");
                return InvalidCallback();
            }

            // A new NSString is built on each call; NSDictionary matches keys by string equality,
            // so it finds the key the sender stored.
            if (!userInfo.ContainsKey(new NSString("processOutOfScopeCardReaderCallbacks_Notification_Key")))
            {
                Logger.Instance.LogMessage("Callback code notification userInfo does not contain a key processOutOfScopeResult_Notification_Key");
                return InvalidCallback();
            }

            Logger.Instance.LogMessage($"Unwrapping callback code notification userInfo...");
            // The cast throws if the stored value is not a BelvilixCardReaderCallback.
            return (BelvilixCardReaderCallback)userInfo[new NSString("processOutOfScopeCardReaderCallbacks_Notification_Key")];
        }
        

        /// <summary>
        /// Being private, instances come only from InvalidCallback, FromCode or the object a
        /// notification already carries.
        /// </summary>
        private BelvilixCardReaderCallback(int code)
        {
            this.Code = code;
        }

        /// <summary>
        /// The code -1 is outside the 1 to 10 range used by BelvilixCardReaderCallbackType, so it
        /// cannot be mistaken for a reader status.
        /// </summary>
        internal static BelvilixCardReaderCallback InvalidCallback()
        {
            return new BelvilixCardReaderCallback(EventCode.InvalidCallback);
        }

        /// <summary>
        /// No range check is done here, so any int, including codes outside the published set,
        /// becomes a callback.
        /// </summary>
        internal static BelvilixCardReaderCallback FromCode(int code)
        {
            return new BelvilixCardReaderCallback(code);
        }
    }

    /// <summary>
    /// Each property is a static getter that returns the matching EventCode value; nothing here
    /// defines numbers of its own.
    /// </summary>
    [Register("BelvilixCardReaderCallbackType")]
    public class BelvilixCardReaderCallbackType : NSObject
    {
        [Export("connected")]
        public static int Connected => EventCode.Connected;

        [Export("connecting")]
        public static int Connecting => EventCode.Connecting;

        [Export("connectingTimeout")]
        public static int ConnectingTimeout => EventCode.ConnectingTimeout;

        [Export("disconnected")]
        public static int Disconnected => EventCode.Disconnected;

        [Export("transactionStarted")]
        public static int TransactionStarted => EventCode.TransactionStarted;

        [Export("transactionCancelled")]
        public static int TransactionCancelled => EventCode.TranscationCancelled;

        [Export("errorCardReadTimeout")]
        public static int ErrorCardReadTimeout => EventCode.CardReadTimeout;

        [Export("errorEMVCardDeclined")]
        public static int ErrorEMVCardDeclined => EventCode.EMVCardDeclined;

        [Export("errorEMVGenericError")]
        public static int ErrorEMVGenericError => EventCode.EMVGenericError;

        [Export("errorMSRGenericError")]
        public static int ErrorMSRGenericError => EventCode.MSRGenericError;
    }
}
