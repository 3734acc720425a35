using System;
using System.Threading.Tasks;

namespace BelviLix.Common
{
    // The IDTech reader managers' types (IDTechManager and its Bluetooth and USB managers, the
    // hosts' IIDTechMaybe* settings), written from those files: they name these types and call
    // none of their members.
    public interface IIDTechManager { }

    public interface IIDTechBluetoothManager : IIDTechManager { }

    public interface IIDTechUSBManager : IIDTechManager { }

    /// <summary>The platform's IDTech reader library under a manager.</summary>
    public interface IIDTechService { }

    public interface IIDTechBluetoothService : IIDTechService { }

    public interface IIDTechUSBService : IIDTechService { }

    /// <summary>How a transaction reads the card (IDTechManager.StartTransaction).</summary>
    public interface IIDTechStartTransactionMethod { }

    /// <summary>
    /// What an IDTech manager tells its listeners (OnMessage): a reader's message, as the VP3300 manager's are; the messages
    /// its readers compare with (SDKBLEFlow: a card inserted; the custom UI: connecting, timeouts, a transaction started).
    /// </summary>
    public class IDTechManagerMessage : VP3300ManagerMessage
    {
        public static readonly IDTechManagerMessage CardInsertedIdending = new IDTechManagerMessage(nameof(CardInsertedIdending));
        public static readonly IDTechManagerMessage CardInsertedIdle = new IDTechManagerMessage(nameof(CardInsertedIdle));
        public static readonly IDTechManagerMessage ConnectingMessage = new IDTechManagerMessage(nameof(ConnectingMessage));
        public static readonly IDTechManagerMessage ConnectionTimeoutMessage = new IDTechManagerMessage(nameof(ConnectionTimeoutMessage));
        public static readonly IDTechManagerMessage ConnectedTimeoutMessage = new IDTechManagerMessage(nameof(ConnectedTimeoutMessage));
        public static readonly IDTechManagerMessage StartTransactionMessage = new IDTechManagerMessage(nameof(StartTransactionMessage));

        public IDTechManagerMessage(string message) : base(message) { }
    }

    /// <summary>Optional settings a host gives an IDTech manager; none when not given.</summary>
    public interface IIDTechMaybeBluetoothConnectTimeout { int BluetoothTimeoutSeconds { get; } }

    public interface IIDTechMaybeStopTransactionOnDisconnect { bool StopTransactionInSDKDisconnect { get; } }

    public interface IIDTechMaybeStopTransactionOnEmvData { bool StopTransactionOnEmvData { get; } }

    public interface IIDTechMaybeStopTransactionOnMSRData { bool StopTransactionOnMSRData { get; } }
}

namespace LocalEnums.Pax
{
    // The IDTech reader library's codes, as IDTechManager's handlers take them.
    public enum IDTechConnectionState { Connected, Disconnected }

    public enum IDTechConnectErrorCode { DeviceNotFound, Timeout, Other }

    public enum IDTechStartTransactionErrorCode { NotConnected, Busy, Other }

    public enum IDTechStopTransactionErrorCode { NotStarted, Other }

    public enum IDTechCardReadingErrorCode { Retry, Timeout, MediaError, Other }
}
