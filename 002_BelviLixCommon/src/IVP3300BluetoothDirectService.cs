using System;
using System.Threading;
using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// The reader's own library as VP3300Manager drives it (on iOS the VP3300 SDK): connect,
    /// start and cancel a transaction, and the callbacks the reader fires.
    /// </summary>
    public interface IVP3300BluetoothDirectService
    {
        event Action OnStartTransaction;
        event Action OnStopTransaction;
        event Action OnCardInserted;
        event Action<StartTransactionErrorCode> OnStartTransactionError;
        event Action<StopTransactionErrorCode> OnStopTransactionError;
        event EmvCardReadHandler OnEmvCardRead;
        event MsrCardReadHandler OnMsrCardRead;
        event Action<CardReadingErrorCode> OnCardReadingError;
        event Action OnBluetoothReady;
        event Action<string> OnDeviceAttachDettach;
        event Action<BluetoothDirectConnectionState> OnConnected;
        event RequestPermissionHandler OnRequestPermissions;
        event ErrorEventHandler OnError;
        event Action<ConnectErrorCode> OnConnectError;

        string CurrentBLEDevice { get; }
        bool IsConnected { get; }
        bool IsScanning { get; }
        bool EnableLogging { set; }

        Task<bool> ConnectWithName(string name);
        Task<bool> iOS_ConnectWithUUID(Guid uuid);
        Task Disconnect();
        void StartTransaction(CommandType type, double amount, int timeout);
        Task CancelTransaction();
        Task RequestPermission();
    }

    /// <summary>
    /// The Bluetooth scan for readers (AbstractCardReadingViewModel4, CustomUIManager): each reader
    /// found is reported once through OnDevicesScanned until the scan stops or its token is
    /// cancelled; a scan that can't start because Bluetooth is off or not permitted says so.
    /// </summary>
    public interface IVP3300BluetoothScanner
    {
        event Action<IBluetoothScannedDevice> OnDevicesScanned;
        event Action OnScanStarted;
        event Action OnBluetoothDisabled;
        event Action OnBluetoothPermissionsNotGranted;
        /// <summary>The platform's answer to the Bluetooth permission request.</summary>
        event Action<OnRequestPermissionArg> OnBluetoothPermissionsGrantResult;
        void StartScanning(CancellationToken token);
        void StopScanning();
        // The names the custom UI calls them by (CustomUIManager): a scan with no token, its stop, its readers.
        void Start() => StartScanning(CancellationToken.None);
        void Stop() => StopScanning();
        event Action<IBluetoothScannedDevice> OnDevice { add => OnDevicesScanned += value; remove => OnDevicesScanned -= value; }
        // The names the scanning popup calls them by (ScanningForBluetoothDevicesViewModel).
        void BeginScanning() => Start();
        event Action BluetoothScanStarted { add => OnScanStarted += value; remove => OnScanStarted -= value; }
        event Action<IBluetoothScannedDevice> BluetoothDeviceDiscovered { add => OnDevicesScanned += value; remove => OnDevicesScanned -= value; }
        event Action BluetoothCouldNotStart { add => OnBluetoothDisabled += value; remove => OnBluetoothDisabled -= value; }
        event Action BluetoothPermissionsNotGranted { add => OnBluetoothPermissionsNotGranted += value; remove => OnBluetoothPermissionsNotGranted -= value; }
        event Action<OnRequestPermissionArg> BluetoothPersmissionGrantResult { add => OnBluetoothPermissionsGrantResult += value; remove => OnBluetoothPermissionsGrantResult -= value; }
    }

    /// <summary>A platform's card reader service (005's VP3300DirectService); no member of it is called.</summary>
    public interface IBaseCardReaderService { }

    public enum BluetoothDirectConnectionState { Connected, Disconnected }

    public enum ConnectErrorCode { DeviceNotFound, Timeout, Other }

    public enum StartTransactionErrorCode { NotConnected, Busy, Other }

    public enum StopTransactionErrorCode { NotStarted, Other }

    public enum CardReadingErrorCode { Retry, Timeout, MediaError, Other }

    /// <summary>Optional settings an SDK host may give the VP3300 manager; null when none is given.</summary>
    public interface IMaybeVP3300SDKLog { bool MaybeVP3300SDKLog { get; } }

    public interface IMaybeVP3300SDKConnectTimeout { }

    public interface IMaybeVP3300SDKStopTransactionOnDisconnect
    {
        bool StopTransactionOnDisconnect { get; }
        // The fast link's card-reading popup: a connect to another reader is tried, the SDK dropped the reader.
        void FromTryHandleConnect();
        void WhenSDKDisconnected();
    }

    public interface IMaybeVP3300SDKStopTransactionOnEmvData { }

    public interface IMaybeVP3300SDKStopTransactionOnMSRData { }
}
