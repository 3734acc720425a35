using PaymentEngine;

namespace BelviLix.Common
{
    /// <summary>The payment-engine SDK's names for the vendor app: its status notifications, the core library's version and the console logger.</summary>
    public static class PaymentEngineSDK
    {
        /// <summary>The notification names 007's DeviceStatusCallbackHandler and TransactionStatusCallbackHandler post under.</summary>
        public static string DeviceStatusCallbackTag => "IxnoVo_DeviceStatus_callback_tag_";
        public static string TransactionStatusCallbackTag => "IxnoVo_TransactionStatus_callback_tag_";

        public static string xCoreVersion => typeof(xCore.xGateway.eHost).Assembly.GetName().Version?.ToString();

        /// <summary>Where the terminal library also writes its log lines (null: nowhere).</summary>
        public static System.Action<string> AdditionalLogger
        {
            get => Exchange.AdditionalPlatformLogger;
            set => Exchange.AdditionalPlatformLogger = value;
        }
    }
}
