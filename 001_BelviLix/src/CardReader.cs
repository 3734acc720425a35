using System;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The VP3300 reader as the swipe screens drive it (AbstractVP3300ViewModel.CardReader), over
    /// the reader manager: the reader the SDK is given, how the SDK holds it (connect, let go, a
    /// hard reset), listening for that reader alone, bonding, and the session of the reader.
    /// One for the app (ProductDependencyInjectionModule), as the manager is.
    /// </summary>
    public class CardReader
    {
        private string _pairedDeviceNameGivenToSDK;

        public CardReader(IVP3300Manager manager)
        {
            Manager = manager;
            Session = new Session(manager);
            manager.OnConnecting += () => Session.CurrentState = CardReaderState4.Connecting;
            manager.OnConnected += () => Session.CurrentState = CardReaderState4.Connected;
            manager.OnDisconnected += () =>
            {
                Session.CurrentState = CardReaderState4.Disconected;
                Session.IsBusy = false;
                DisconnectCompleted?.Invoke();
            };
            manager.OnTransactionStart += () => Session.IsBusy = true;
            manager.OnTransactionCancelled += () => Session.IsBusy = false;
            manager.OnMsrData += e => Session.IsBusy = false;
            manager.OnEmvData += e => Session.IsBusy = false;
        }

        public IVP3300Manager Manager { get; }

        public Session Session { get; }

        /// <summary>The reader's model, as the screen that connects it says.</summary>
        public DomainEnums.DeviceType ModelNumber { get; set; }

        public CardReaderState4 State => Session.CurrentState;

        /// <summary>The reader the SDK connects to: the one found last, else the one connected.</summary>
        public string PairedDeviceNameGivenToSDK => _pairedDeviceNameGivenToSDK ?? Manager.CurrentBLEDevice;

        /// <summary>The reader connected now (null when none is).</summary>
        public string PairedDeviceName2 => Manager.CurrentBLEDevice;

        /// <summary>Whether listening connects only the reader given to the SDK, or the one connected last.</summary>
        private bool OnlyThisDevice { get; set; }

        /// <summary>The reader dropped.</summary>
        public event Action DisconnectCompleted;
        /// <summary>A listening toggle ended (ToggleSpecificListeningMode), the reader connected or not.</summary>
        public event Action ListeningModeToggled;
        public event EventHandler<CardReaderToggledEventArgs> ToggledListeningMode;
        /// <summary>A bond ended (RunBondDeviceFlow_DeepLinkStrict); Session.IsBonded says whether it held.</summary>
        public event EventHandler PairingCompleted;

        /// <summary>A scan found this reader: it is the one the SDK connects to.</summary>
        public void FoundPeripheral(string name) => _pairedDeviceNameGivenToSDK = name;

        public void SetKBAndConnectionType(bool onlyThisDevice) => OnlyThisDevice = onlyThisDevice;

        /// <summary>True when the reader is connected; with doConnect, connects the given reader first.</summary>
        public async Task<bool> CheckForReader(bool doConnect)
        {
            if (Manager.IsConnected)
                return true;
            var name = PairedDeviceNameGivenToSDK;
            return doConnect && name != null && await Manager.Connect(name);
        }

        /// <summary>The SDK holds the given reader: it is connected, and connected again when it drops.</summary>
        public void UseSDKConnect() => AttemptToInitializeDevice();

        public void UseSDKReconnect() => AttemptToInitializeDevice();

        /// <summary>The SDK lets the reader go: it is not connected again when it drops.</summary>
        public void UseSDKDettach() => _ = Manager.DisconnectNow();

        public void OldDisconnect() => _ = Manager.DisconnectNow();

        public void AttemptToInitializeDevice()
        {
            var name = PairedDeviceNameGivenToSDK;
            if (!Manager.IsConnected && name != null)
                Manager.TryBondDevice(name);
        }

        /// <summary>Drops the reader's link and connects the given reader again.</summary>
        public async Task ResetBluetoothHard()
        {
            var name = PairedDeviceNameGivenToSDK;
            await Manager.DisconnectNow();
            if (name != null)
                await Manager.Connect(name);
        }

        /// <summary>
        /// Listens for the reader again: drops the link first when reconnecting to the saved reader,
        /// then connects the reader given to the SDK (or, not only that one, the one connected last).
        /// </summary>
        public async void ToggleSpecificListeningMode(bool reconnectToSavedDevice = true)
        {
            var name = OnlyThisDevice ? _pairedDeviceNameGivenToSDK : PairedDeviceNameGivenToSDK;
            if (reconnectToSavedDevice)
                await Manager.DisconnectNow();
            if (name != null && !Manager.IsConnected)
                await Manager.Connect(name);
            ToggledListeningMode?.Invoke(this, new CardReaderToggledEventArgs());
            ListeningModeToggled?.Invoke();
        }

        /// <summary>Bonds the reader given to the SDK (connects it), dropping the link first when asked to.</summary>
        public async void RunBondDeviceFlow_DeepLinkStrict(bool reconnectToSavedDevice)
        {
            var name = PairedDeviceNameGivenToSDK;
            if (reconnectToSavedDevice)
                await Manager.DisconnectNow();
            Session.IsBonded = Manager.IsConnected || (name != null && await Manager.Connect(name));
            PairingCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>After a reader error: the transaction is stopped and the reader waits for the next one.</summary>
        public void RunErrorFlow_DeepLinkStrict()
        {
            Session.IsBusy = false;
            _ = Manager.StopListeningTransactionAsync();
        }
    }

    public class CardReaderToggledEventArgs : EventArgs
    {
    }

    public static class CardReaderState4Extensions
    {
        public static bool IsConnected(this CardReaderState4 state) => state == CardReaderState4.Connected;

        public static bool IsDisconnected(this CardReaderState4 state) => state == CardReaderState4.Disconected;
    }
}
