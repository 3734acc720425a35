// Stand-in for the card reader device (a VP3300 reached over Bluetooth through the platform's
// ICardReaderService). It holds one reader by name: a search finds and connects it when it is
// "switched on"; a started transaction waits for the card data a test hands in (Swipe or Insert)
// and answers through the same callbacks the platform service fires.
extern alias core;
using System;
using core::BelviLix;

namespace BelviLix.CardReaderStandIn
{
    public class CardReaderStandIn : ICardReaderService
    {
        public string DeviceName { get; set; } = "IDTECH-VP3300-00001";
        public bool DeviceOn { get; set; } = true;
        public bool PermissionsOk { get; set; } = true;

        public bool Connected { get; private set; }
        public bool TransactionRunning { get; private set; }

        private SwipeOrInsertCardHandler swipeOrInsert;
        private MsrCardReadHandler msr;
        private EmvCardReadHandler emv;
        private ConnectedHandler connected;
        private ConnectingHandler connecting;
        private DisconnectedHandler disconnected;
        private ErrorDeviceConnectionHandler pairingError;
        private RequestPermissionHandler requestPermission;
        private BluetoothEnabledHandler bluetoothEnabled;

        public bool PermissionsGranted(ReaderConnectionType type) => PermissionsOk;
        public void CheckForPermissions() { }
        public void InitService_2() { }
        public bool IsReaderConnected() => Connected;

        public void AddSwipeOrEnterCardEvent(SwipeOrInsertCardHandler handler) => swipeOrInsert += handler;
        public void AddMsrCardReadEvent(MsrCardReadHandler handler) => msr += handler;
        public void AddEmvCardReadEvent(EmvCardReadHandler handler) => emv += handler;
        public void AddConnectedEvent(ConnectedHandler handler) => connected += handler;
        public void AddConnectingEvent(ConnectingHandler handler) => connecting += handler;
        public void AddDisconnectedEvent(DisconnectedHandler handler) => disconnected += handler;
        public void AddErrorDevicePairing(ErrorDeviceConnectionHandler handler) => pairingError += handler;
        public void AddRequestPermissionEvent(RequestPermissionHandler handler) => requestPermission += handler;
        public void AddBluetoothEnabledHandler(BluetoothEnabledHandler handler) => bluetoothEnabled += handler;
        public void AddErrorUnknownEvent(ErrorUnknonwnHandler handler) { }
        public void AddErrorEventHandler(ErrorEventHandler handler) { }
        public void AddCustomEventHandler(CustomEventHandler handler) { }
        public void AddErrorTimeoutEvent(ErrorTimeoutHandler handler) { }
        public void AddErrorBadStateEvent(ErrorBadStateHandler handler) { }
        public void AddPairedDeviceInformationHandler(ConnectedHandler handler) => connected += handler;
        public void AddFirmwareUpdateFinishedEvent(FirmwareUpdateHandler handler) { }

        public void CleanEventSubscriptions()
        {
            swipeOrInsert = null; msr = null; emv = null; connected = null; connecting = null;
            disconnected = null; pairingError = null; requestPermission = null; bluetoothEnabled = null;
        }

        /// <summary>
        /// Finds the reader and connects when it is on; a reader that is off is reported as a
        /// pairing error, as the platform does when no device answers.
        /// </summary>
        public bool DiscoverAndConnect(ReaderConnectionType type)
        {
            if (!DeviceOn)
            {
                pairingError?.Invoke(this, new ErrorDeviceConnectionArgs(ErrorDeviceConnectionType.BluetoothEnabledDeviceNotPaired));
                return false;
            }
            connecting?.Invoke(this, new ConnectingEventArgs());
            Connected = true;
            connected?.Invoke(this, new ConnectedEventArgs());
            return true;
        }

        public void StopDiscovering() { }

        public bool Disconnect()
        {
            if (!Connected) return false;
            Connected = false;
            TransactionRunning = false;
            disconnected?.Invoke(this, new DisconnectedEventArgs());
            return true;
        }

        public void StartTransaction(TransactionProcessType type, double amountNumeric)
        {
            if (!Connected) return;
            TransactionRunning = true;
        }

        public void CancelPendingTransactions() => TransactionRunning = false;

        /// <summary>
        /// The card is swiped: the reader's magstripe data for the running transaction.
        /// </summary>
        public void Swipe(string magstripe)
        {
            if (!TransactionRunning) return;
            TransactionRunning = false;
            swipeOrInsert?.Invoke(this, EventArgs.Empty);
            msr?.Invoke(this, new MsrCardReaderEventArgs(DeviceName) { xMagstripeArgument = magstripe, ICCPresent = false });
        }

        /// <summary>
        /// The chip card is inserted: the reader's EMV tags for the running transaction.
        /// </summary>
        public void Insert(EmvCardReaderEventArgs data)
        {
            if (!TransactionRunning) return;
            TransactionRunning = false;
            swipeOrInsert?.Invoke(this, EventArgs.Empty);
            emv?.Invoke(this, data);
        }

        public void UpdateFirmware(string firmwarePayload) { }
        public void UpdateConfigurationFile(string contents) { }
        public bool CanPerformFirmwareUpdate() => false;

        public void RequestPermissions(ReaderConnectionType value) => requestPermission?.Invoke(this, new OnRequestPermissionArg(PermissionsOk));

        public void RequestBluetoothEnable() => bluetoothEnabled?.Invoke(this, true);

        public void TearDown()
        {
            Disconnect();
            CleanEventSubscriptions();
        }
    }
}
