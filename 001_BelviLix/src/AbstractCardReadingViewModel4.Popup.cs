using System;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the reader popup's view model reads of the popups it shows in: the popup under it (its
    /// parent: the reader's state shown there, its views and alerts), what it shows itself (Input),
    /// and the helpers its subclasses call.
    /// </summary>
    public abstract partial class AbstractCardReadingViewModel4
    {
        private CardReaderParentPopup4 _parent;
        private CardReaderState4? _connectionState;

        /// <summary>The popup under this one; one is made over the reader when none is given.</summary>
        public CardReaderParentPopup4 ParentViewModel
        {
            get => _parent ?? (_parent = new CardReaderParentPopup4(CardReaderManager));
            set => _parent = value;
        }

        // The parent popup under the names the view model reads it by: its view model, its views (view controller).
        protected CardReaderParentPopup4 ParentViewController => ParentViewModel;
        protected CardReaderParentPopup4 ReaderParrentViewModel => ParentViewModel;
        protected CardReaderParentPopup4 ReaderParrentViewController => ParentViewModel;
        protected CardReaderParentPopup4 ParentPopupViewModel => ParentViewModel;
        protected CardReaderParentPopup4 _view => ParentViewModel;
        /// <summary>The popup the device list and scan show in is this one.</summary>
        protected AbstractCardReadingViewModel4 ChildPopupViewModel => this;
        /// <summary>The physical reader's search and connect (CardReadingViewModel3) are this view model's.</summary>
        protected AbstractCardReadingViewModel4 _connectingViewModel => this;

        /// <summary>What this popup shows now.</summary>
        public PopupInput4 Input { get; } = new PopupInput4();

        /// <summary>True while the device options are open (ShowMoreOptions, HandleStartDeviceLooking).</summary>
        protected bool DialogIsOpen { get; set; }

        /// <summary>True while the reader is connecting.</summary>
        protected bool Connecting => State == CardReaderState4.Connecting || State == CardReaderState4.Reconnecting;

        /// <summary>The parent's reader state when the device options opened.</summary>
        protected CardReaderState4? ConnectionState { get => _connectionState; set => _connectionState = value; }

        protected void OnPropertyChangedThreadSafe([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
            => Device.BeginInvokeOnMainThread(() => OnPropertyChanged(propertyName));

        /// <summary>Shows a view (its type and what it is given): a CommandParameter of the parent's views.</summary>
        protected Task ChangeInputViews(object commandParameter)
        {
            var (viewType, config) = ((Type, object))commandParameter;
            Input.Show(viewType, config);
            return Task.CompletedTask;
        }

        protected void ChangeInputViews2((Type viewType, object config) view) => Input.Show(view.viewType, view.config);

        /// <summary>Listens for the reader's messages (and the scan's devices) while the device options open.</summary>
        protected void StartListening()
        {
            SubscribeToCardReadingEvents(true);
            SubscribeToBluetoothScanning(true);
        }

        protected void StopListening() => SubscribeToCardReadingEvents(false);

        protected void SubscribeToScanner(bool subscribe) => SubscribeToBluetoothScanning(subscribe);

        protected void CloseCurrentActivePopupViewModel() => ClosePopup();

        /// <summary>The reader may be connected when Bluetooth is on; otherwise the popup says it is off.</summary>
        protected Task<bool> OnTryingToConnect()
        {
            if (BluetoothServices.BluetoothEnabled)
                return Task.FromResult(true);
            ShowRequirementNotMet(RES.Phone_Status_BluetoothOff2);
            return Task.FromResult(false);
        }

        /// <summary>The device options: the scan starts and the devices found are listed.</summary>
        void HandleMoreOptions() => ShowMoreOptions(true);

        /// <summary>The searching view's cancel: the scan stops and the popup goes back to the device list.</summary>
        void BecomSearchingFor()
        {
            _stopScanningSource?.Cancel();
            HandleStopDeviceLooking();
        }

        /// <summary>A scan of a few seconds; true when it found a reader.</summary>
        public async Task<bool> SearchForCardReaders()
        {
            using (var stop = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(5)))
            {
                SubscribeToBluetoothScanning(true);
                BluetoothScanner.StartScanning(stop.Token);
                while (_currentDevices.Count == 0 && !stop.IsCancellationRequested)
                    await Task.Delay(100);
                BluetoothScanner.StopScanning();
                SubscribeToBluetoothScanning(false);
            }
            return _currentDevices.Count > 0;
        }

        /// <summary>Connects the first reader the search found.</summary>
        public async Task ConnectToCardReader()
        {
            CurrentDevice = _currentDevices[0];
            await CardReaderManager.Connect(CurrentDevice.Name);
        }
    }

    /// <summary>
    /// What a reader popup shows: the view (its type) and what it is given, and the title and
    /// message over it.
    /// </summary>
    public class PopupInput4
    {
        public Type ViewType { get; private set; }
        public object Config { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }

        public void Show(Type viewType, object config)
        {
            ViewType = viewType;
            Config = config;
        }

        public Task ChangeInputViews(string title, string message)
        {
            Title = title;
            Message = message;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A view a popup switches to, as a button's CommandParameter: the view's type and what it is given.
    /// </summary>
    public class InputView4
    {
        public InputView4(Type viewType, object config) => CommandParameter = (viewType, config);

        public (Type, object) CommandParameter { get; }
    }

    /// <summary>
    /// The popup under a reader popup (AbstractCardReadingViewModel4.ParentViewModel): the reader's
    /// state it shows, what it shows (Input), its connecting and searching views, its alerts and
    /// its close.
    /// </summary>
    public class CardReaderParentPopup4
    {
        private readonly IVP3300Manager _manager;

        public CardReaderParentPopup4(IVP3300Manager manager) => _manager = manager;

        public CardReaderState4? State { get; private set; }

        /// <summary>The state the parent shows once the reader is connected.</summary>
        public CardReaderState4 ConnectedState => CardReaderState4.Connected;

        public PopupInput4 Input { get; } = new PopupInput4();

        public InputView4 ConnectingView { get; } = new InputView4(typeof(CardReaderConnectPopup4), CardReaderState4.Connecting);

        public InputView4 SearchingForView { get; } = new InputView4(typeof(CardReaderConnectPopup4), CardReaderState4.Searching);

        public void SetState(CardReaderState4 state) => State = state;

        public void CardReaderManager_OnDisconnected() => SetState(CardReaderState4.Disconected);

        /// <summary>The reader's work ended: the parent shows where the reader stands.</summary>
        public void HandleCardReaderTermination() => SetState(_manager.IsConnected ? ConnectedState : CardReaderState4.Disconected);

        public Task ChangeInputViews(string title, string message) => Input.ChangeInputViews(title, message);

        /// <summary>The parent shows the device list.</summary>
        public void StartLooking() => SetState(CardReaderState4.LookingForDevices);

        public void ErrorMessage(string title, string message) => Acr.UserDialogs.UserDialogs.Instance.Alert(message, title);

        /// <summary>Restarts the reader: its link is dropped and the reader connected again.</summary>
        public async void HandleUltSystemReboot()
        {
            var name = _manager.CurrentBLEDevice;
            await _manager.DisconnectNow();
            if (name != null)
                await _manager.Connect(name);
        }

        /// <summary>Back: the popup shown closes.</summary>
        public async void HandleBackButtonPressed() => await DIContainer.Instance.Resolve<INavigationPage>().PopProviderModalAsync(true);
    }

    /// <summary>A reader popup's view of a requirement not met (Bluetooth off...): the message it shows.</summary>
    public class RequirementNotMetView4 : ContentView
    {
    }

    public class RequirementNotMetConfig4
    {
        public string Message { get; set; }
    }

    /// <summary>The reader popup of a physical reader (OBRType), which searches and connects by itself.</summary>
    public abstract class CardReadingViewModel3 : AbstractCardReadingViewModel4
    {
        protected CardReadingViewModel3(AbstractPairingViewModel4 pairingViewModel, IVP3300Manager cardReaderManager, IVP3300BluetoothScanner bluetoothScanner, IBluetoothServices bluetoothServices)
            : base(pairingViewModel, cardReaderManager, bluetoothScanner, bluetoothServices)
        {
        }

        public OBRViewType OBRType { get; set; }
    }

    public enum OBRViewType
    {
        PhysicalDevice
    }

    /// <summary>The view keys the reader popups switch to.</summary>
    public static class GlobalMemory
    {
        public static class ViewKeys
        {
            public const string BluetoothDevicesKey = "BluetoothDevices";
        }
    }

    public static class OSUtils
    {
        public static bool IsPlatformAndroid() => Device.RuntimePlatform == Device.Android;

        public static bool IsPlatformUWP() => Device.RuntimePlatform == Device.UWP;
    }
}

namespace BelviLix
{
    /// <summary>
    /// What the reader popup's page (CardReaderConnectPopup4) asks of its view model: the reader
    /// picked and its settings, a busy action, the Android version the permission prompt depends on.
    /// </summary>
    public abstract partial class AbstractCardReadingViewModel4
    {
        private Command _openVP3300SettingsCommand;

        /// <summary>The popup's reader: the manager's, a VP3300 over Bluetooth.</summary>
        public SelectedCardReaderDevice4 SelectedCardReaderDevice => new SelectedCardReaderDevice4(DeviceKindEnum.BleVP3300);

        /// <summary>The reader's settings: the phone's Bluetooth settings.</summary>
        public Task OpenVP3300SettingsAsync() => CardReaderManager.GotoBluetoothSettings();

        public Command OpenVP3300SettingsCommand => _openVP3300SettingsCommand ?? (_openVP3300SettingsCommand = new Command(async () => await OpenVP3300SettingsAsync()));

        /// <summary>True on a phone other than Android 6 (API 23) or later.</summary>
        public bool IsNotAndroidAtLeastVersion23 => !(Device.RuntimePlatform == Device.Android && Xamarin.Essentials.DeviceInfo.Version.Major >= 6);

        /// <summary>Runs the action with the view model busy.</summary>
        public async Task ExecuteBusyActionAsync(Func<Task> action)
        {
            Busy = true;
            try
            {
                await action();
            }
            finally
            {
                Busy = false;
            }
        }

        void HandleDisconnect() => SDKDisconnectAndClosePopup();
    }

    public class SelectedCardReaderDevice4
    {
        public SelectedCardReaderDevice4(DeviceKindEnum kind) => Kind = kind;

        public DeviceKindEnum Kind { get; }
    }

    public enum DeviceKindEnum
    {
        BleVP3300
    }

    /// <summary>The platform's settings screen for devices the app has no screen of its own for (Android's).</summary>
    public interface IMissingDrawableService
    {
        void OnOpenSettings();
    }

    /// <summary>The platform's confirm dialog (DependencyService): true when confirmed.</summary>
    public interface INativeMessageHandler
    {
        Task<bool> CKConfirmAsync(Acr.UserDialogs.ConfirmConfig config, CancellationAlertSourceForceType source);
    }

    /// <summary>What a cancelled alert is counted against.</summary>
    public enum CancellationAlertSourceForceType
    {
        Page
    }

    public static class ViewExtensionsASync
    {
        /// <summary>How long a view's animation runs, in milliseconds.</summary>
        public const int ANIMATION_DURING = 250;
    }
}

namespace BelviLix
{
    public abstract partial class AbstractCardReadingViewModel4
    {
        /// <summary>The popup's scan, as the swipe screen waits for it (AbstractVP3300ViewModel).</summary>
        public AbstractCardReadingViewModel4 ScanningControl => this;

        /// <summary>Returns once the popup neither scans nor searches.</summary>
        public async Task WaitForScanningFinishedAsync()
        {
            while (State == CardReaderState4.Scanning || State == CardReaderState4.Searching)
                await Task.Delay(100);
        }
    }
}
