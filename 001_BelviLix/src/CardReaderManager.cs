/*
 * Every callback from the platform service goes through SetState, which holds the single shared
 * reading state and raises OnScanEvent only on a real change; the matching specific event, such as
 * OnConnected or OnEmvData, follows it. Public operations read either the lazy Service property,
 * which may build the subscriptions, or the raw field where a call must not start the service.
 * StartScanning, StartTransaction and StopTransaction move the state themselves around the work
 * they hand to the service. TearDown unsubscribes and returns the state to ScanningOff.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The app's card reader: the platform's reader service (ICardReaderService, from the
    /// DependencyService as the platform registers it) turned into the reading state and the
    /// events the screens follow. Its handlers are added on first use (or Setup) and dropped on
    /// TearDown.
    /// </summary>
    public class CardReaderManager : ICardReaderManager
    {
        public event Action OnConnected;
        public event Action OnConnecting;
        public event Action<CardReadingState> OnScanEvent;
        public event Action OnTransactionStart;
        public event Action OnTransactionStarting;

        public event Action<EmvCardReaderEventArgs> OnEmvData;
        public event Action<EmvCardReadErrorType> OnEmvCardReadError;
        public event Action<MsrCardReaderEventArgs> OnMsrData;
        public event Action<MsrCardReaderErrorType> OnMsrCardReadError;

        public event Action<CardReadingState> OnDevicePairingError;
        public event Action<OnErrorArgs> OnError;
        public event Action<string> OnMessage;
        public event Action<bool> OnRequestPermissions;
        public event Action<bool> OnBluetoothEnabled;
        public event Action OnLoading;

        /// <summary>
        /// Null until Setup succeeds and again after TearDown; StopScanning, StopTransaction,
        /// ProbeForState and TearDown read this field so they never create the service.
        /// </summary>
        private ICardReaderService service;
        private CardReadingState state = CardReadingState.ScanningOff;

        /// <summary>
        /// Still null after Setup when the DependencyService has no registration, so every caller
        /// checks it; each later access tries Setup again.
        /// </summary>
        private ICardReaderService Service
        {
            get
            {
                if (service == null) Setup();
                return service;
            }
        }

        public void Setup()
        {
            // Guards against adding every handler a second time, which would raise each event
            // twice per service callback.
            if (service != null) return;
            service = DependencyService.Get<ICardReaderService>();
            if (service == null) return;

            service.InitService_2();
            service.AddConnectingEvent((s, e) => { SetState(CardReadingState.ScanSettingUp); OnConnecting?.Invoke(); });
            service.AddConnectedEvent((s, e) => { SetState(CardReadingState.Connected); OnConnected?.Invoke(); });
            // Screens learn of a drop only through OnScanEvent.
            service.AddDisconnectedEvent((s, e) => SetState(CardReadingState.ScanningOff));
            service.AddSwipeOrEnterCardEvent((s, e) => { SetState(CardReadingState.TransactionStarted); OnTransactionStart?.Invoke(); });
            // After a card read the state goes back to Connected, ready for the next transaction.
            service.AddMsrCardReadEvent((s, e) => { SetState(CardReadingState.Connected); OnMsrData?.Invoke(e); });
            service.AddEmvCardReadEvent((s, e) => { SetState(CardReadingState.Connected); OnEmvData?.Invoke(e); });
            service.AddErrorDevicePairing((s, e) => { SetState(CardReadingState.BluetoothEnabledReaderNotPaired); OnDevicePairingError?.Invoke(CardReadingState.BluetoothEnabledReaderNotPaired); });
            service.AddErrorEventHandler((s, e) => OnError?.Invoke(e));
            // Timeout, unknown and bad-state errors only send text through OnMessage and leave the
            // state as it was.
            service.AddErrorTimeoutEvent((s, e) => OnMessage?.Invoke("The card reader timed out."));
            service.AddErrorUnknownEvent((s, e) => OnMessage?.Invoke("Unknown card reader error."));
            service.AddErrorBadStateEvent((s, e) => OnMessage?.Invoke("The card reader is busy."));
            service.AddBluetoothEnabledHandler((s, enabled) =>
            {
                // Turning Bluetooth on leaves the state alone; only turning it off changes it.
                if (!enabled) SetState(CardReadingState.BluetoothDisabled);
                OnBluetoothEnabled?.Invoke(enabled);
            });
            service.AddRequestPermissionEvent((s, e) =>
            {
                if (!e.AllGranted) SetState(CardReadingState.BluetoothPermissionsDenied);
                OnRequestPermissions?.Invoke(e.AllGranted);
            });
        }

        public void TearDown()
        {
            if (service == null) return;
            // Unsubscribes before tearing the service down, then clears the field so the next use
            // runs Setup again; the final SetState raises ScanningOff unless the state already was
            // that.
            service.CleanEventSubscriptions();
            service.TearDown();
            service = null;
            SetState(CardReadingState.ScanningOff);
        }

        /// <summary>
        /// Looks for the reader and connects to it; without a reader service, or when the search
        /// can't start, scanning stays off.
        /// </summary>
        public Task StartScanning(ReaderConnectionType type)
        {
            if (Service == null || !Service.PermissionsGranted(type))
            {
                SetState(CardReadingState.BluetoothPermissionsDenied);
                return Task.CompletedTask;
            }
            SetState(CardReadingState.Scanning);
            // The state was set to Scanning first, so if a connect callback has already moved it
            // (say to ScanSettingUp), a failed DiscoverAndConnect does not overwrite that with
            // ScanningOff.
            if (!Service.DiscoverAndConnect(type) && state == CardReadingState.Scanning)
                SetState(CardReadingState.ScanningOff);
            return Task.CompletedTask;
        }

        public Task StopScanning()
        {
            // Does nothing while Connected, so stopping a search never reports a connected reader
            // as ScanningOff.
            if (service != null && state != CardReadingState.Connected)
            {
                service.StopDiscovering();
                SetState(CardReadingState.ScanningOff);
            }
            return Task.CompletedTask;
        }

        public void StartTransaction(TransactionProcessType type, double amount)
        {
            // Without a connected reader the call is dropped with no state change or event.
            if (Service == null || !Service.IsReaderConnected()) return;
            SetState(CardReadingState.StartingTransaction);
            OnTransactionStarting?.Invoke();
            Service.StartTransaction(type, amount);
        }

        public void StopTransaction()
        {
            if (service == null) return;
            service.CancelPendingTransactions();
            // A reader that is no longer connected leaves the state as it was.
            if (service.IsReaderConnected()) SetState(CardReadingState.Connected);
        }

        public void RequestBluetoothEnable() => Service?.RequestBluetoothEnable();

        public bool PermissionsGranted(ReaderConnectionType type) => Service?.PermissionsGranted(type) ?? false;

        public void RequestPermissions(ReaderConnectionType type) => Service?.RequestPermissions(type);

        /// <summary>
        /// Null means no service exists yet; this read does not set one up.
        /// </summary>
        public bool? ProbeForState(CardReadingState wantedState) => service == null ? (bool?)null : state == wantedState;

        public CardReadingState GetCurrentCardReadingState() => state;

        private void SetState(CardReadingState newState)
        {
            if (state == newState) return;
            state = newState;
            OnScanEvent?.Invoke(newState);
        }
    }
}
