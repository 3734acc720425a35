namespace BelviLix.Common.iOS.MobileSDKiOS
{
    /// <summary>
    /// The SDK user interface's switches a vendor app sets through BelvilixSDKUI: the entry forms the out-of-scope requests
    /// show (the same switches PaymentTransactionRequest sets) and whether the interface closes once a transaction is processed.
    /// </summary>
    public static class BelvilixUISettings
    {
        public static bool EnableDeviceInsertSwipeTap
        {
            set => BelviLix.Mobile.SDK.Common.ExternalSDKRequestObjectProvider.Instance.EnableDeviceInsertSwipeTap = value;
        }

        public static bool EnableKeyedEntry
        {
            set => BelviLix.Mobile.SDK.Common.ExternalSDKRequestObjectProvider.Instance.EnableKeyedEntry = value;
        }

        public static bool CloseSDKUIOnProcessedTransaction { private get; set; }
    }
}
