/*
 * Holds the fixed strings, numeric event codes and default values that the shared SDK code uses
 * with its iOS and Android layers. On iOS, a callback is identified by an NSNotificationCenter
 * property name paired with a tag value. On Android, it is identified by intent-filter action and
 * extra strings, each stored as a name paired with its value. EventCode objects pair a number with
 * an internal name, and the per-platform key strings are declared beside them. Every member is a
 * const or a get-only static property. Const values are copied into referencing assemblies at
 * compile time, so changing one requires rebuilding those assemblies.
 */
using System.Runtime.CompilerServices;
using TransactionMethodType = BelviLix.TransactionMethodType;


// ReSharper disable InconsistentNaming

namespace BelviLix.Common
{
    /// <summary>
    /// Application-level static constant
    /// </summary>
    public static class ExternalSDKConstants
    {
        /// <summary>
        /// Groups the card-reader callback vocabulary: the EventCode catalogue, plus the Android
        /// intent-filter keys and iOS notification keys for card-reader callbacks.
        /// </summary>
        public static class CardReaderCallbacks
        {
            /// <summary>
            /// A closed set of event values. The constructor is private, so the only instances are
            /// those created by the static properties below. Each property initializer runs once
            /// during static initialization, and every later read returns that same object, so
            /// reference comparison is reliable.
            /// </summary>
            public class EventCode
            {
                /// <summary>
                /// This text is not attached to InvalidCallback or to any other instance; a caller
                /// that shows it has to pair the two itself.
                /// </summary>
                public const string InvalidCallbackMessage = "This should not happen. Please reach out to support.";

                /// <summary>
                /// Code is not unique across the class. The Android-only codes 3 to 6 and 8 to 9
                /// reuse numbers held by shared codes; for example, Android_USBDeviceNotFound and
                /// BluetoothDisabled are both 3. Code alone therefore does not identify an event;
                /// the instance or its Name does.
                /// </summary>
                public int Code { [MethodImpl(MethodImplOptions.NoInlining)] get; }

                /// <summary>
                /// Each instance other than InvalidCallback has its own Name. For most shared
                /// codes, Name equals the matching iOS key string, but the three connection states
                /// use different names.
                /// </summary>
                public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }

                /// <summary>
                /// NoInlining on this constructor and on each getter keeps every one a real call
                /// that the JIT does not inline.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private EventCode(int code, string internalName)
                {
                    Code = code;
                    Name = internalName;
                }

                /// <summary>
                /// Sentinel with Code -1. Every other instance uses a code from 0 to 17, so a
                /// negative Code marks this one.
                /// </summary>
                public static EventCode InvalidCallback { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(-1, "");

                #region Android
                /// <summary>
                /// Raw Android key strings in upper snake case. Each corresponds by name to an
                /// Android_ EventCode below, but nothing in this class links a key to its code, so
                /// a new key needs its EventCode added by hand.
                /// </summary>
                public const string Android_CardInsertedDroid = "CARD_INSERTED";
                public const string Android_BluetoothPermissionsNotGrantedDroid = "BLUETOOTH_PERMISSION_NOT_GRANTED";
                public const string Android_BluetoothLocationServicesOff = "BLUETOOTH_LOCATION_SERVICES_TURNED_OFF";
                public const string BluetoothDeviceNotFoundDroid = "BLUETOOTH_DEVICE_NOT_FOUND";
                public const string USBDeviceNotFound_Droid = "USB_DEVICE_NOT_FOUND";
                public const string USBUnsupportedProduct_Droid = "USB_UNSUPPORTED_PRODUCT";
                public const string USBPermissionNotGranted_Droid = "USB_PERMISSION_NOT_GRANTED";
                public const string USBDetached_Droid = "USB_DETACHED";
                public const string CardReading_SwipeSaysUseChipReader_Droid = "SWIPE_SAYS_USE_CHIP_READER";
                public const string CardReading_CardInsertedWhenCtlsSwipeRequested_Droid = "CARD_INSERTED_WHEN_CTLS_SWIPE_REQUESTED";
                public const string CardReading_ContactlessInMsrCardReadEvent_Droid = "CONTACTLESS_IN_MSR_CARD_READ_EVENT";

                /// <summary>
                /// Android-only codes run from 0 to 9 across eleven entries. Because two entries
                /// share 1, every later code is one less than its zero-based position; USBDetached,
                /// at position 7, has code 6.
                /// </summary>
                public static EventCode Android_CardInserted { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(0, "cardInserted");
                public static EventCode Android_PermissionsNotGranted { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(1, "cardReaderDidNotGetBluetoothPermissions");
                /// <summary>
                /// Shares Code 1 with Android_PermissionsNotGranted just above; only Name and the
                /// reference tell the two apart.
                /// </summary>
                public static EventCode Android_LocationServicesOff { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(1, "cardReaderDidNotGetLocationServicesTurnedOn");
                public static EventCode Android_BluetoothDeviceNotFound { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(2, "bluetoothDeviceNotFound");
                public static EventCode Android_USBDeviceNotFound { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(3, "USBDeviceNotFound");
                public static EventCode Android_USBUnsupportedProduct { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(4, "USBUnsupportedProduct");
                public static EventCode Android_USBPermissionNotGranted { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(5, "cardReaderDidNotGetUSBPermissions");
                public static EventCode Android_USBDetached { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(6, "USBDetached");
                public static EventCode Android_CardReading_SwipeSaysUseChipReader { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(7, "swipeSaysUseChipReader");
                /// <summary>
                /// The Name here (cardInsertedWhenTapRequested) does not follow its raw key
                /// (CARD_INSERTED_WHEN_CTLS_SWIPE_REQUESTED), so an Android key cannot be derived
                /// from the Name or the reverse.
                /// </summary>
                public static EventCode Android_CardReading_CardInsertedWhenCtlsSwipeRequested { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(8, "cardInsertedWhenTapRequested");
                public static EventCode Android_CardReading_ContactlessInMsrCardReadEvent { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(9, "cardReaderReadMsrCardWhenContactlessRequested");
                #endregion

                #region Keys
                /// <summary>
                /// Keys are declared in adjacent pairs per event, the iOS form in lower camel case
                /// and the Android form in upper snake case. A caller has to compare against the
                /// right member of each pair for its platform.
                /// </summary>
                public const string BluetoothDisabledIOS = "bluetoothDisabled";
                public const string BluetoothDisabledDroid = "BLUETOOTH_DISABLED";
                public const string ConnectedIOS = "connected";
                public const string ConnectedDroid = "CONNECTED";
                public const string ConnectingIOS = "connecting";
                public const string ConnectingDroid = "CONNECTING";
                public const string DisconnectedIOS = "disconnected";
                public const string DisconnectedDroid = "DISCONNECTED";
                public const string TransactionStartedIOS = "transactionStarted";
                public const string TransactionStartedDroid = "TRANSACTION_STARTED";
                public const string TransactionCancelledIOS = "transactionCancelled";
                public const string TransactionCancelledDroid = "TRANSACTION_CANCELLED";
                public const string ErrorIOS = "error";
                public const string ErrorDroid = "ERROR";
                public const string TransactionStartingIOS = "transactionStarting";
                public const string TransactionStartingDroid = "TRANSACTION_STARTING";
                public const string TransactionStartError_DeviceDisconnectedIOS = "transactionStartErrorDeviceDisconnected";
                public const string TransactionStartError_DeviceDisconnectedDroid = "TRANSACTION_START_ERROR_DEVICE_DISCONNECTED";
                public const string TransactionStartError_TimeOutIOS = "transactionStartErrorTimeout";
                public const string TransactionStartError_TimeOutDroid = "TRANSACTION_START_ERROR_TIMEOUT";
                public const string WaitingForDeviceResponseIOS = "waitingForDeviceResponse";
                public const string WaitingForDeviceResponseDroid = "WAITING_FOR_DEVICE_RESPONSE";
                public const string ScanStopIOS = "scanStop";
                public const string ScanStopDroid = "SCAN_STOP";
                public const string ScanStartIOS = "scanStart";
                public const string ScanStartDroid = "SCAN_START";
                #endregion

                #region Codes
                /// <summary>
                /// Shared codes are not numbered in declaration order. The transaction events take
                /// 4, 5, 6 and then 8 to 11; the connection states take 13 (Connecting), 14
                /// (Disconnected) and 15 (Connected); the scan events take 16 and 17.
                /// </summary>
                public static EventCode BluetoothDisabled { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(3, "bluetoothDisabled");
                /// <summary>
                /// The Name cardReaderConnect differs from ConnectedIOS (connected). Connecting and
                /// Disconnected differ from their iOS keys in the same way, so for these three the
                /// iOS key cannot stand in for Name.
                /// </summary>
                public static EventCode Connected { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(15, "cardReaderConnect");
                public static EventCode Connecting { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(13, "cardReaderConnecting");
                public static EventCode Disconnected { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(14, "cardReaderDisconnected");
                public static EventCode TransactionStarted { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(4, "transactionStarted");
                public static EventCode TransactionCancelled { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(5, "transactionCancelled");
                public static EventCode Error { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(6, "error");
                public static EventCode TransactionStarting { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(8, "transactionStarting");
                public static EventCode TransactionStartError_DeviceDisconnected { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(9, "transactionStartErrorDeviceDisconnected");
                public static EventCode TransactionStartError_TimeOut { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(10, "transactionStartErrorTimeout");
                public static EventCode WaitingForDeviceResponse { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(11, "waitingForDeviceResponse");
                /// <summary>
                /// ScanStop and ScanStart take their Name directly from the iOS key constants, so
                /// renaming either key also renames the event.
                /// </summary>
                public static EventCode ScanStop { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(16, ScanStopIOS);
                public static EventCode ScanStart { [MethodImpl(MethodImplOptions.NoInlining)] get; } = new(17, ScanStartIOS);

                // The same codes under the names 007's card-reader callback adapter raises them by.
                public static EventCode ON_CARD_READER_CONNECTED => Connected;
                /// <summary>
                /// Each alias is expression-bodied and returns its target instance, so no new
                /// objects are created; ON_ERROR and Error, for example, are the same reference.
                /// </summary>
                public static EventCode ON_CARD_READER_CONNECTING => Connecting;
                public static EventCode ON_CARD_READER_DISCONNECTED => Disconnected;
                public static EventCode ON_CARD_READER_TRANSACTION_STARTED => TransactionStarted;
                public static EventCode ON_CARD_READER_TRANSACTION_CANCELLED => TransactionCancelled;
                public static EventCode ON_CARD_READER_TRANSACTION_STARTING => TransactionStarting;
                public static EventCode ON_CARD_READER_TRANSACTION_START_ERROR_DEVICE_DISCONNECTED => TransactionStartError_DeviceDisconnected;
                public static EventCode ON_CARD_READER_TRANSACTION_START_ERROR_TIMEOUT => TransactionStartError_TimeOut;
                /// <summary>
                /// Resolves to the general WaitingForDeviceResponse instance; no separate code is
                /// kept for the Bluetooth wording.
                /// </summary>
                public static EventCode ON_WAITING_FOR_DEVICE_BLUETOOTH_RESPONSE => WaitingForDeviceResponse;
                public static EventCode ON_ERROR => Error;
                public static EventCode ON_SCAN_STOP => ScanStop;
                public static EventCode ON_SCAN_START => ScanStart;
                public static EventCode ON_BLUETOOTH_DISABLED_ERROR => BluetoothDisabled;
                #endregion

            }
            
            /// <summary>
            /// PropertyName_ holds the key that names each setting, and PropertyValue_ holds the
            /// dot-separated action or extra string; each name must stay paired with its value.
            /// </summary>
            public static class Android
            {
                public const string PropertyName_CardReader_Callback_IntentFilter_Action = "CARDREADER_CALLBACK_INTENTFILTER_ACTION";
                public const string PropertyValue_CardReader_Callback_IntentFilter_Action = "belvilix.cardreader.callback.intentfilter.ACTION";
                public const string PropertyName_CardReader_Callback_IntentFilter_Extra = "CARDREADER_CALLBACK_INTENTFILTER_EXTRA";
                public const string PropertyValue_CardReader_Callback_IntentFilter_Extra = "belvilix.cardreader.callback.intentfilter.EXTRA";
            }

            /// <summary>
            /// This tag has the same IxnoVo_ prefix and _callback_tag_ suffix that Common supplies,
            /// but it is written out as a literal, so editing Common does not change it.
            /// </summary>
            public static class iOS
            {
                public const string NSNotificationCenter_Subscription_PropertyValue = "IxnoVo_CardReaderCallbacks_callback_tag_";
                public const string NSNotificationCenter_Subscription_PropertyName = "cardreaderEventSubscription_NSNotificationCenterName";
            }
        }

        /// <summary>
        /// Names of the version-part accessors on each native side: iOS uses bare names and Android
        /// uses get-prefixed names, both listed as major, minor, patch and build.
        /// </summary>
        public static class Versioning
        {
            public sealed class iOS
            {
                public const string FunctionName_Major = "major";
                public const string FunctionName_Minor = "minor";
                public const string FunctionName_Patch = "patch";
                public const string FunctionName_Build = "build";

                [MethodImpl(MethodImplOptions.NoInlining)]
                public iOS() { }
            }

            public sealed class Android
            {
                public const string FunctionName_Major = "getMajor";
                public const string FunctionName_Minor = "getMinor";
                public const string FunctionName_Patch = "getPatch";
                public const string FunctionName_Build = "getBuild";
                [MethodImpl(MethodImplOptions.NoInlining)]
                public Android() { }
            }
        }

        /// <summary>
        /// iOS has notification keys only for device status and transaction status. Android
        /// additionally defines intent filters for the JSON response and for the logger.
        /// </summary>
        public static class PaymentEngineCallbacks
        {
            public static class iOS
            {
                public class DeviceStatus
                {
                    /// <summary>
                    /// Another literal tag with the IxnoVo_ prefix and _callback_tag_ suffix; like
                    /// the others written out by hand, it is independent of Common.
                    /// </summary>
                    public const string NSNotificationCenter_Subscription_PropertyValue = "IxnoVo_DeviceStatus_callback_tag_";
                    public const string NSNotificationCenter_Subscription_PropertyName = "DeviceStatus_NSNotification_Name";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public DeviceStatus() { }
                }

                public class TransactionStatus
                {
                    public const string NSNotificationCenter_Subscription_PropertyValue = "IxnoVo_TransactionStatus_callback_tag_";
                    public const string NSNotificationCenter_Subscription_PropertyName = "TransactionStatus_NSNotification_Name";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public TransactionStatus() { }
                }
            }

            public static class Android
            {
                /// <summary>
                /// These fields put the role first (Action_Name, Action_Value), whereas the sibling
                /// classes put it last (Name_Action, Value_Action). The string values follow the
                /// same ACTION and EXTRA pattern in all of them.
                /// </summary>
                public class PaymentEngineJSON
                {
                    public const string Action_Name = "PAYMENTENGINE_JSON_INTENTFILTER_ACTION";
                    public const string Action_Value = "belvilix.paymentenginejson.intentfilter.ACTION";
                    public const string Extra_Name = "PAYMENTENGINE_JSON_INTENTFILTER_EXTRA";
                    public const string Extra_Value = "belvilix.paymentenginejson.intentfilter.EXTRA";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public PaymentEngineJSON() { }
                }

                public class DeviceStatus
                {
                    public const string Name_Action = "DEVICE_STATUS_INTENTFILTER_ACTION";
                    public const string Value_Action = "belvilix.devicestatus.intentfilter.ACTION";
                    public const string Name_Extra = "DEVICE_STATUS_INTENTFILTER_EXTRA";
                    public const string Value_Extra = "belvilix.devicestatus.intentfilter.EXTRA";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public DeviceStatus() { }
                }

                public class TransactionStatus
                {
                    public const string Name_Action = "TRANSACTION_STATUS_INTENTFILTER_ACTION";
                    public const string Value_Action = "belvilix.transactionstatus.intentfilter.ACTION";
                    public const string Name_Extra = "TRANSACTION_STATUS_INTENTFILTER_EXTRA";
                    public const string Value_Extra = "belvilix.transactionstatus.intentfilter.EXTRA";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public TransactionStatus() { }
                }

                public class YMWLogger
                {
                    public const string Name_Action = "LOGGER_INTENTFILTER_ACTION";
                    /// <summary>
                    /// This action value sits under belvilix.paymentengine.logger, while the
                    /// sibling actions sit directly under belvilix.
                    /// </summary>
                    public const string Value_Action = "belvilix.paymentengine.logger.intentfilter.ACTION";
                    public const string Name_Extra = "LOGGER_INTENTFILTER_EXTRA";
                    public const string Value_Extra = "belvilix.paymentengine.logger.intentfilter.EXTRA";

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public YMWLogger() { }
                }
            }
        }

        
        /// <summary>
        /// Private pieces used to build tags as compile-time constants. Inside
        /// ExternalSDKConstants, the name Common resolves to this nested class before the
        /// BelviLix.Common namespace, so Common.Prefix refers to this field.
        /// </summary>
        private static class Common
        {
            public const string Prefix = "IxnoVo_";
            public const string Suffix = "_callback_tag_";
        }

        /// <summary>
        /// The scan-completed and scanned-device callbacks each get an Android intent-filter pair
        /// and an iOS notification tag with its property name.
        /// </summary>
        public static class CustomUICallbacks
        {
            public static class ScanCompleted
            {
                public static class Android
                {
                    public const string PropertyName_Scan_Completed_IntentFilter_Action = "SCAN_COMPLETED_INTENTFILTER_ACTION";
                    public const string PropertyValue_Scan_Completed_IntentFilter_Action = "belvilix.scan.completed.intentfilter.ACTION";
                    public const string PropertyName_Scan_Completed_IntentFilter_Extra = "SCAN_COMPLETED_INTENTFILTER_EXTRA";
                    public const string PropertyValue_Scan_Completed_IntentFilter_Extra = "belvilix.scan.completed.intentfilter.EXTRA";
                }

                public static class iOS
                {
                    /// <summary>
                    /// Concatenation of consts is folded at compile time, so this remains a const;
                    /// its value is IxnoVo_CustomUICallbacksScanCompleted_callback_tag_.
                    /// </summary>
                    public const string NSNotificationCenter_Subscription_PropertyValue = Common.Prefix + "CustomUICallbacksScanCompleted" + Common.Suffix;
                    public const string NSNotificationCenter_Subscription_PropertyName = "customUI_scanCompleted_Subscription_NSNotificationCenterName";
                }
            }

            public static class ScannedDevice
            {
                public static class Android
                {
                    public const string PropertyName_Scanned_Device_IntentFilter_Action = "SCANNED_DEVICE_INTENTFILTER_ACTION";
                    public const string PropertyValue_Scanned_Device_IntentFilter_Action = "belvilix.scanned.device.intentfilter.ACTION";
                    public const string PropertyName_Scanned_Device_IntentFilter_Extra = "SCANNED_DEVICE_INTENTFILTER_EXTRA";
                    public const string PropertyValue_Scanned_Device_IntentFilter_Extra = "belvilix.scanned.device.intentfilter.EXTRA";
                }

                public static class iOS
                {
                    /// <summary>
                    /// Built the same way, giving
                    /// IxnoVo_CustomUICallbacksScannedDevice_callback_tag_.
                    /// </summary>
                    public const string NSNotificationCenter_Subscription_PropertyValue = Common.Prefix + "CustomUICallbacksScannedDevice" + Common.Suffix;
                    public const string NSNotificationCenter_Subscription_PropertyName = "customUI_scannedDevice_Subscription_NSNotificationCenterName";
                }
            }
        }
        
        /// <summary>
        /// Entry-point names come with request names: OutOfScope with OutOfScopeRequest, InScope
        /// with InScopeRequest, PaymentEngine with PaymentEngineRequest, and MainEntry with Request
        /// and Response.
        /// </summary>
        public static class Namings
        {
            public const string CustomUIBLE = "BelvilixSDKCustomUIBLE";
            public const string CustomUIUSB = "BelvilixSDKCustomUIUSB";
            public const string CustomUIBLEScanCompleted = "BelvilixSDKCustomUIBLEScanCompleted";
            public const string CustomUIBLEScannedDevice = "BelvilixSDKCustomUIBLEScannedDevice";
            public const string OutOfScope = "BelvilixSDKUI";
            public const string OutOfScopeRequest = "PaymentTransactionRequestUI";
            public const string EnableKeyedEntry = "EnableKeyedEntry";
            public const string EnableDeviceInsertSwipeTap = "EnableDeviceInsertSwipeTap";
            public const string CloseSDKUIOnProcessedTransaction = "CloseSDKUIOnProcessedTransaction";
            public const string CallbackCardReader = "BelvilixCardReaderCallback";
            public const string CallbackCardReaderType = "BelvilixCardReaderCallbackType";
            public const string InScope = "BelvilixSDKDirect";
            public const string InScopeRequest = "PaymentTransactionRequestDirect";
            public const string TransactionParameters = "TransactionParameters";
            public const string PaymentEngine = "BelvilixPaymentEngineSDK";
            public const string PaymentEngineRequest = "BelvilixPaymentEngineSDKRequest";
            public const string PaymentEngineResponseJSON = "BelvilixPaymentEngineSDKResponseJSON";
            public const string PaymentEngineSettings = "BelvilixPaymentEngineSDKSettings";
            public const string Version = "BelvilixSDKVersion";
            public const string MainEntry = "BelvilixSDK";
            public const string Request = "PaymentTransactionRequest";
            public const string Response = "PaymentTransactionResponse";

            /// <summary>
            /// The iOS and Android timeout parameter names hold the same string, so one key serves
            /// both platforms. Only the transaction-method parameter name is defined for Android
            /// alone.
            /// </summary>
            public const string VP3300_StartTransactionTimeout_ParameterName_iOS = "VP3300TransactionTimeout";
            public const string VP3300_StartTransactionTimeout_ParameterName_Android = "VP3300TransactionTimeout";
            public const string VP3300_StartTransactionMethod_ParameterName_Android = "VP3300TransactionMethod";
        }

        public static class PaymentEngine
        {
            /// <summary>
            /// Native function names that turn on extra logging. iOS has a single console-output
            /// switch, while Android has a LogCat output switch and a separate LogCat broadcast
            /// switch.
            /// </summary>
            public static class ymwLogger
            {
                public const string FunctionName_AdditionalLogger_Android = "enableLogCatOutput";
                public const string FunctionName_AdditionalLogger_iOS = "enableConsoleOutput";
                public const string FunctionName_Broadcast_YMWLogger_To_LogCat_Android = "enableLogCatBroadcasts";
            }
        }

        /// <summary>
        /// Joined at compile time from three adjacent literals. The text ends by naming example
        /// transaction fields (xKey, xExp, xCommand) that the user is asked to supply.
        /// </summary>
        public const string ProcessInScope_UserFriendlyErrorMessage = "Process in scope resulted in an error. Please contact the " +
                                                                      "customer support and" +
                                                                      "provide details that were used to make an in scope transaction (xKey, xExp, xCommand, etc.)";

        /// <summary>
        /// xCoreVersion_Name is the key and xCoreVersion_Value is the fixed version string paired
        /// with it.
        /// </summary>
        public const string xCoreVersion_Value = "2.81.1111.1111";
        public const string xCoreVersion_Name = "xCoreVersion";

        /// <summary>
        /// The identifier for the Android extra leaves out Callback
        /// (PropertyName_Transaction_IntentFilter_EXTRA), but the string values for both the action
        /// and the extra still contain CALLBACK or callback.
        /// </summary>
        public static class TransactionCallbacks
        {
            public static class Android
            {
                public const string PropertyName_Transaction_Callback_IntentFilter_Action = "TRANSACTION_CALLBACK_INTENTFILTER_ACTION";
                public const string PropertyValue_Transaction_Callback_IntentFilter_Action = "belvilix.transaction.callback.intentfilter.ACTION";
                public const string PropertyName_Transaction_IntentFilter_EXTRA = "TRANSACTION_CALLBACK_INTENTFILTER_EXTRA";
                public const string PropertyValue_Transaction_IntentFilter_EXTRA = "belvilix.transaction.callback.intentfilter.EXTRA";
            }

            public static class iOS
            {
                /// <summary>
                /// The transaction-result tag follows the same literal prefix and suffix pattern as
                /// the card-reader tag above.
                /// </summary>
                public const string NSNotificationCenter_Subscription_PropertyValue = "IxnoVo_TransactionCallbacks_callback_tag_";
                public const string NSNotificationCenter_Subscription_PropertyName = "transactionResultSubscription_NSNotificationCenterName";
            }
        }
        

        /// <summary>
        /// Three separate start-transaction timeout defaults, for the SDK, the app and an app deep
        /// link. No unit is attached to them here, and none is derived from another, so changing
        /// one leaves the other two as they are.
        /// </summary>
        public const int VP3300_StartTransaction_DefaultTimeoutSDK = 10;
        public const int VP3300_StartTransaction_DefaultTimeoutApp = 30;
        public const int VP3300_StartTransaction_DefaultTimeoutAppDeepLink = 99;
    }
}
