/*
 * Holds the shared string and integer constants for processing requests in and out of scope. These
 * cover an error text for in-scope failures, two option keys, and the tags and Android
 * intent-filter action and extra names under which out-of-scope transaction and card-reader
 * results are delivered. They also cover the card-reader event codes with their per-platform
 * property names. Nothing here is computed at run time: the callback tags are compile-time
 * concatenations, so each value is fixed when the assembly builds.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Define your constants in this class
    /// e.g. Process in scope uses "<AssemblyName_plus_operationName>_...", and the ProcessOutOfScope_CallbackTags class defined below illustrates this with strings representing callback tags that need to be unique application wide. We use the assembly and operation name prefixes in our strings to simpify log debuggin and for better readability purposes. You don't actually have to follow this naming convention if you don't want to, and could simply use something as "iOS_processInScopeResult_callback_tag" for your constant. 
    /// NOTE: You CANNOT use '.' characters in your notification tag strings
    /// </summary>
    public static class ExternalSDKConstants
    {
        public const string ProcessInScope_UserFriendlyErrorMessage = "Process in scope resulted in an error. Please contact the customer support andprovide details that were used to make an in scope transaction (xKey, xExp, xCommand, etc.)";

        /// <summary>
        /// Option key whose value is the same text as the constant's name, like EnableKeyedEntry
        /// below.
        /// </summary>
        public const string EnableDeviceInsertSwipeTap = "EnableDeviceInsertSwipeTap";

        public const string EnableKeyedEntry = "EnableKeyedEntry";

        public static class ProcessOutOfScope_CallbackTags
        {
            /// <summary>
            /// Shared prefix for the callback tags below; it is private to this class, so changing
            /// it changes every tag at once.
            /// </summary>
            const string ExternalSDKAssemblyName_plus_operation = "IxnoVo_processOutOfScopeResult_callback_tag_";

            /// <summary>
            /// nameof yields the member's own name, so this value is the prefix followed by
            /// OnTransaction, i.e. "IxnoVo_processOutOfScopeResult_callback_tag_OnTransaction";
            /// renaming the constant changes the tag.
            /// </summary>
            public const string OnTransaction = ExternalSDKAssemblyName_plus_operation + nameof(OnTransaction);

            public const string OnCardReaderCallback = ExternalSDKAssemblyName_plus_operation + nameof(OnCardReaderCallback);

            /// <summary>
            /// Android receives out-of-scope results through intent filters, with one action and
            /// one extra key for transactions and a matching pair for card-reader callbacks; these
            /// values contain dots, unlike the notification tags.
            /// </summary>
            public static class Android
            {
                public const string processOutOfScope_TransactionCallback_IntentFilterAction = "belvilix.transaction.callback.intentfilter.ACTION";

                public const string processOutOfScope_TransactionCallback_IntentFilterExtra = "belvilix.transaction.callback.intentfilter.EXTRA";

                public const string processOutOfScope_CardReaderCallback_IntentFilterAction = "belvilix.cardreader.callback.intentfilter.ACTION";

                public const string processOutOfScope_CardReaderCallback_IntentFilterExtra = "belvilix.cardreader.callback.intentfilter.EXTRA";
            }

            public static class IOS
            {
                /// <summary>
                /// Each iOS tag equals its constant's name through nameof, so renaming either
                /// constant changes the tag value as well.
                /// </summary>
                public const string processOutOfScope_NotificationTag = nameof(processOutOfScope_NotificationTag);

                public const string processOutOfScope_CardReaderCallbackNotificationTag = nameof(processOutOfScope_CardReaderCallbackNotificationTag);
            }
        }

        public static class ProcessOutOfScope_CardReaderCallbacks
        {
            /// <summary>
            /// Integer codes for card-reader events; InvalidCallback is -1 and the rest run from 1
            /// to 10 with no gaps.
            /// </summary>
            public static class EventCode
            {
                public const int InvalidCallback = -1;

                public const int Connected = 1;

                public const int Connecting = 2;

                public const int ConnectingTimeout = 3;

                public const int Disconnected = 4;

                public const int TransactionStarted = 5;

                public const int TranscationCancelled = 6;

                public const int CardReadTimeout = 7;

                public const int EMVCardDeclined = 8;

                public const int EMVGenericError = 9;

                public const int MSRGenericError = 10;
            }

            public static class SDKPropertyName
            {
                /// <summary>
                /// Android names are upper case with underscores and the iOS names below are camel
                /// case; both lists carry the same eleven entries.
                /// </summary>
                public static class Android
                {
                    public const string Connected = "CONNECTED";

                    public const string Connecting = "CONNECTING";

                    public const string ConnectingTimeout = "CONNECTING_TIMEOUT";

                    public const string Disconnected = "DISCONNECTED";

                    public const string TransactionStarted = "TRANSACTION_STARTED";

                    public const string TransactionCancelled = "TRANSACTION_CANCELLED";

                    /// <summary>
                    /// WaitingForCard has a property name on both platforms but no entry in
                    /// EventCode, and InvalidCallback has no property name.
                    /// </summary>
                    public const string WaitingForCard = "WAITING_FOR_CARD";

                    public const string ErrorCardReadTimeout = "ERROR_CARD_READ_TIMEOUT";

                    public const string ErrorEMVCardDeclined = "ERROR_EMV_CARD_DECLINED";

                    public const string ErrorEMVGenericError = "ERROR_EMV_GENERIC_ERROR";

                    public const string ErrorMSRGenericError = "ERROR_MSR_GENERIC_ERROR";
                }

                public static class iOS
                {
                    public const string Connected = "connected";

                    public const string Connecting = "connecting";

                    public const string ConnectingTimeout = "connectingTimeout";

                    public const string Disconnected = "disconnected";

                    public const string TransactionStarted = "transactionStarted";

                    public const string TransactionCancelled = "transactionCancelled";

                    public const string WaitingForCard = "waitingForCard";

                    public const string ErrorCardReadTimeout = "errorCardReadTimeout";

                    public const string ErrorEMVCardDeclined = "errorEMVCardDeclined";

                    public const string ErrorEMVGenericError = "errorEMVGenericError";

                    public const string ErrorMSRGenericError = "errorMSRGenericError";
                }
            }
        }
    }
}
