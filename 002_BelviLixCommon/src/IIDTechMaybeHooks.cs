namespace BelviLix.Common
{
    // The IDTech reader manager's hooks (IDTechManager's Lazy<...> arguments): how long a Bluetooth
    // connect may take, and whether a running transaction is stopped when the SDK disconnects or
    // when the card's EMV or MSR data arrives. The fast deep link supplies its own (005 DeepLinkFast*).

    public interface IIDTechMaybeBluetoothConnectTimeout
    {
        int BluetoothTimeoutSeconds { get; }
    }

    public interface IIDTechMaybeStopTransactionOnDisconnect
    {
        bool StopTransactionInSDKDisconnect { get; }
    }

    public interface IIDTechMaybeStopTransactionOnEmvData
    {
        bool StopTransactionOnEmvData { get; }
    }

    public interface IIDTechMaybeStopTransactionOnMSRData
    {
        bool StopTransactionOnMSRData { get; }
    }
}
