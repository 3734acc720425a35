/*
 * Drives a card-reader connect popup. It tracks a nullable connection state, keeps a name-keyed
 * list of scanned Bluetooth devices, and exposes cached commands for scanning, selecting,
 * connecting and disconnecting. Manager events and most manager messages become SetState calls,
 * which are marshalled to the main thread and raise change notifications for every property
 * derived from the state. Scanner results and devices connected through the pairing view model are
 * merged into the list by AddAndNotify. Subclasses supply the actual connect and permission
 * handling, and on dispose their cleanup runs before the manager is disconnected and disposed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using Xamarin.Forms;
using static BelviLix.Common.VP3300Extension;

namespace BelviLix
{
	public abstract partial class AbstractCardReadingViewModel4 : PopupViewModel 
	{
		/// <summary>
		/// Runs only while SubscribeToBluetoothScanning(true) is in effect, and merges each
		/// reported device into the list by name.
		/// </summary>
		private void BluetoothScanner_OnScannedDevice(IBluetoothScannedDevice device)
		{
			AddAndNotify(device);
		}
		/// <summary>
		/// The three manager connection handlers below go through SetState, so their updates land
		/// on the main thread.
		/// </summary>
		private void CardReaderManager_OnConnected()
		{
			SetState(CardReaderState4.Connected);
		}
		private void CardReaderManager_OnConnecting()
		{
			SetState(CardReaderState4.Connecting);
		}
		private void CardReaderManager_OnDisconnected()
		{
			SetState(CardReaderState4.Disconected);
		}
		public bool ConnectedViewDisconnectButtonVisible
		{
			set { _connectedViewDisconnectButtonVisible = value; OnPropertyChangedThreadSafe(); }
		}

		protected IBluetoothServices BluetoothServices { get; }
		protected IVP3300Manager CardReaderManager { get; }
		protected IVP3300BluetoothScanner BluetoothScanner { get; }
		public AbstractPairingViewModel4 PairingViewModel { get; }
		private bool debounce;
		/// <summary>
		/// Pause in ShowMoreOptions between switching the popup view and updating its message text.
		/// </summary>
		private const int showDelayMillis = 1000;
		public const string Android_LocationServicesTurnedOff = "Location services are turned off.\nCan not connect.";
		/// <summary>
		/// Null until the first state is applied, so IsScanning, IsConnected and
		/// IsLookingForDevices all read false before then.
		/// </summary>
		protected CardReaderState4? _state;
		public bool IsScanning => State == CardReaderState4.Scanning;
		public bool IsConnected => State == CardReaderState4.Connected;
		public CardReaderState4? State => _state;
		/// <summary>
		/// With no CurrentDevice the text ends in a newline followed by an empty name.
		/// </summary>
		public string ConnectedToMessage => $"{RES.Connected_to}\n{CurrentDevice?.Name}";
		public string ConnectingToMessage => $"{RES.Connecting_to}\n{CurrentDevice?.Name}";
		public AbstractCardReadingViewModel4(AbstractPairingViewModel4 _pairingViewModel, IVP3300Manager cardReaderManager, IVP3300BluetoothScanner bluetoothScanner, IBluetoothServices bluetoothServices)
		{
			BluetoothServices = bluetoothServices;
			PairingViewModel = _pairingViewModel;
			CardReaderManager = cardReaderManager;
			BluetoothScanner = bluetoothScanner;
			// Once a device connects in the pairing view model, it becomes CurrentDevice and the
			// popup closes.
			PairingViewModel.OnDeviceConnectedAction += PairingViewModel_DevicePairedDelegate;
		}
		/// <summary>
		/// The subclass cleanup runs before the manager is disposed. The disconnect is started
		/// without awaiting it, and the manager is disposed once the disconnect finishes.
		/// </summary>
		public override void OnManagedDispose()
		{
			// Subclass cleanup runs first, while the manager is still usable.
			OnManagedDisposeEnd();
			_ = CardReaderManager.DisconnectNow().ContinueWith(t =>
			{
				// Reading Exception marks a faulted disconnect as observed. Dispose then runs
				// whether the disconnect succeeded or failed.
				_ = t.Exception;
				CardReaderManager.Dispose();
			});
		}

		public virtual void SetState(CardReaderState4 newState)
		{
			// The update is queued rather than applied at once, so a caller that reads State right
			// after SetState still sees the old value.
			Device.BeginInvokeOnMainThread(() => OnNewState(newState));
		}
		/// <summary>
		/// Called directly, this applies the state on the calling thread and accepts null. Any new
		/// property derived from State must also be notified here, or bound views will not refresh.
		/// </summary>
		protected void OnNewState(CardReaderState4? newState)
		{
			_state = newState;
			OnPropertyChangedThreadSafe(nameof(State));
			OnPropertyChangedThreadSafe(nameof(IsScanning));
			OnPropertyChangedThreadSafe(nameof(IsConnected));
			OnPropertyChangedThreadSafe(nameof(IsLookingForDevices));
			OnPropertyChangedThreadSafe(nameof(SearchingForMessage));
		}

		public virtual IBluetoothScannedDevice CurrentDevice { get; set; }
		virtual protected void OnManagedDisposeEnd() { }
		virtual protected Type ParentPopupType() => typeof(CardReaderConnectPopup4);
		virtual protected Type ChildPopupType() => typeof(ScanningForBluetoothDevicesPopupPage);
		/// <summary>
		/// Receives the saved connect string and performs the connection; it is invoked on a
		/// thread-pool thread.
		/// </summary>
		abstract protected void TryHandleConnect(string maybeDeviceName);
		abstract protected void BluetoothScanner_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e);
		void InternalTryHandleConnect()
		{
			// The saved device is looked up off the UI thread. With none saved, the device options
			// open on the main thread with scanning started. Otherwise TryHandleConnect runs on
			// the pool thread, so overrides must marshal any UI work themselves.
			_ = Task.Factory.StartNew(async () =>
			{
				var connectWithString = PairingViewModel.PrevSavedDeviceConnectWith();
				if (connectWithString == null)
					Device.BeginInvokeOnMainThread(() => ShowMoreOptions(true));
				else
					TryHandleConnect(connectWithString);
			});
		}
		private void PairingViewModel_DevicePairedDelegate(IBluetoothScannedDevice device)
		{
			CurrentDevice = device;
			AddAndNotify(device);
			ClosePopup();
		}
		protected void SubscribeToCardReadingEvents(bool subscribe)
		{
			// Every handler is removed before any is added. Repeated calls with true therefore
			// never attach a handler twice, and a call with false detaches all of them. The
			// parent's OnDisconnected handler is hooked to the connecting, connected and
			// disconnected events alike.
			CardReaderManager.MsgQueue.SubscribeMessageQueue(subscribe);
			CardReaderManager.OnMessage -= CardReaderManager_OnMessage;
			CardReaderManager.OnDeviceAttachDettach -= CardReaderManager_OnDeviceAttachDettach;
			CardReaderManager.OnConnecting -= CardReaderManager_OnConnecting;
			CardReaderManager.OnConnected -= CardReaderManager_OnConnected;
			CardReaderManager.OnDisconnected -= CardReaderManager_OnDisconnected;
			CardReaderManager.OnConnecting -= ParentViewModel.CardReaderManager_OnDisconnected;
			CardReaderManager.OnConnected -= ParentViewModel.CardReaderManager_OnDisconnected;
			CardReaderManager.OnDisconnected -= ParentViewModel.CardReaderManager_OnDisconnected;
			if (subscribe)
			{
				CardReaderManager.OnMessage += CardReaderManager_OnMessage;
				CardReaderManager.OnDeviceAttachDettach += CardReaderManager_OnDeviceAttachDettach;
				CardReaderManager.OnConnecting += CardReaderManager_OnConnecting;
				CardReaderManager.OnConnected += CardReaderManager_OnConnected;
				CardReaderManager.OnDisconnected += CardReaderManager_OnDisconnected;
				CardReaderManager.OnConnecting += ParentViewModel.CardReaderManager_OnDisconnected;
				CardReaderManager.OnConnected += ParentViewModel.CardReaderManager_OnDisconnected;
				CardReaderManager.OnDisconnected += ParentViewModel.CardReaderManager_OnDisconnected;
			}
		}
		private void CardReaderManager_OnDeviceAttachDettach(string device)
		{
			// Only on platforms other than Android and UWP does attach/detach drive the state: a
			// null name means Disconected, and any name means Connected.
			if (!OSUtils.IsPlatformAndroid() && !OSUtils.IsPlatformUWP())
			{
				if (device == null)
					SetState(CardReaderState4.Disconected);
				else
					SetState(CardReaderState4.Connected);
			}
		}
		protected void ShowRequirementNotMet(string message)
		{
			ChangeInputViews2(
				(typeof(RequirementNotMetView4), new RequirementNotMetConfig4
				{ Message = message }));
		}
		private void CardReaderManager_OnMessage(VP3300ManagerMessage msg)
		{
			switch (msg.message)
			{
				case VP3300ManagerMessage.BluetoothOff:
					ShowRequirementNotMet(RES.Phone_Status_BluetoothOff2);
					break;
				case VP3300ManagerMessage.LocationOff:
					ShowRequirementNotMet(Android_LocationServicesTurnedOff);
					break;
				case VP3300ManagerMessage.DataTransmissionInterrupt:
					SetState(CardReaderState4.Disconected);
					break;
				case VP3300ManagerMessage.Connected:
					SetState(CardReaderState4.Connected);
					// The parent is moved to its connected state only if it still reports
					// Disconected, so a parent already in another state is left alone.
					if (ParentViewController.State == CardReaderState4.Disconected)
						ParentViewModel.SetState(ParentViewController.ConnectedState);
					break;
				case VP3300ManagerMessage.Disconnected:
					break;
				case VP3300ManagerMessage.ConnectingBusy:
					SetState(CardReaderState4.Connecting);
					break;
				case VP3300ManagerMessage.DeviceFound:
					SetState(CardReaderState4.DeviceFound);
					break;
				case VP3300ManagerMessage.Reconnecting:
					SetState(CardReaderState4.Reconnecting);
					break;
				case VP3300ManagerMessage.InvalidMacAddress:
				case VP3300ManagerMessage.InvalidFirmware:
				case VP3300ManagerMessage.InvalidID:
					// All three invalid cases share one error dialog, started from the pool and
					// posted to the dispatcher.
					_ = Task.Factory.StartNew(() =>
					{
						Application.Current.Dispatcher.BeginInvokeOnMainThread(() =>
						{
							ParentViewController.ErrorMessage(RES.Message, RES.ID_is_invalid);
						});
					});
					break;
				case VP3300ManagerMessage.AllDeadlinesClosed:
					break;
				default:
					break;
			}
		}
		public bool IsLookingForDevices
		{
			get => State == CardReaderState4.LookingForDevices;
		}
		/// <summary>
		/// Each command is created on first access and cached in its backing field.
		/// </summary>
		public Command StartDeviceLookingCommand => _startDeviceLooking ?? (_startDeviceLooking = new Command(HandleStartDeviceLooking));
		public Command StopDeviceLookingCommand => _stopDeviceLooking ?? (_stopDeviceLooking = new Command(HandleStopDeviceLooking));
		public Command MoreDeviceOptionsCommand => _moreDeviceOptions ?? (_moreDeviceOptions = new Command(HandleMoreOptions));
		public Command ConnectCommand => _connectCommand ?? (_connectCommand = new Command(InternalTryHandleConnect));
		public Command SelectCommand => _selectCommand ?? (_selectCommand = new Command(HandleSelect));
		public CancellationTokenSource StopScanningSource { get => _stopScanningSource; set => _stopScanningSource = value; }
		public ObservableCollection<IBluetoothScannedDevice> CurrentDevices { set => _currentDevices = value; }
		public Command DisconnectCommand => _disconnectCommand ?? (_disconnectCommand = new Command(HandleDisconnect));
		public Command SearchingForCancelCommand => _searchingForCancelCommand ?? (_searchingForCancelCommand = new Command(BecomSearchingFor));
		public string SearchingForMessage
		{
			// Only the Searching state yields the searching text; every other state, null
			// included, yields the idle text.
			get => State == CardReaderState4.Searching ? RES.Phone_Status_Searching3 : RES.Phone_Status_Idle;
		}

		protected virtual async void SDKDisconnectAndClosePopup()
		{
			// The popup closes only after the disconnect completes. As an async void method, any
			// failure is not returned to the caller.
			await CardReaderManager.DisconnectNow();
			ClosePopup();
		}
		private bool _connectedViewDisconnectButtonVisible;
		CancellationTokenSource _stopScanningSource;
		Command _closeMoreOptionsCommand;
		public ObservableCollection<IBluetoothScannedDevice> _currentDevices;
		Command _startDeviceLooking;
		Command _stopDeviceLooking;
		Command _moreDeviceOptions;
		Command _connectCommand;
		Command _selectCommand;
		Command _disconnectCommand;
		Command _searchingForCancelCommand;
		IBluetoothScannedDevice _pickerSelectedDevice;
		public Command CloseMoreOptionsCommand => _closeMoreOptionsCommand ?? (_closeMoreOptionsCommand = new Command(HandleCloseMoreOptions));
		public IBluetoothScannedDevice PickerSelectedDevice
		{
			set => _pickerSelectedDevice = value;
		}
		/// <summary>
		/// The visible popups are recognised by comparing view types with the overridable parent
		/// and child types.
		/// </summary>
		bool IsParentPopupAppearing => ParentPopupViewModel.Input.ViewType == ParentPopupType();
		bool IsChildPopupAppearing => Input.ViewType == ChildPopupType();

		protected void BecomeSearchingForAndStartConnecting()
		{
			// Does nothing when the scanning popup is already showing.
			if (!IsChildPopupAppearing)
				ShowPairingView_StartScanning();
		}
		protected void ShowPairingView_StartScanning()
		{
			// If the parent popup is showing, scanning starts directly; otherwise the parent
			// switches to its connecting view.
			if (IsParentPopupAppearing)
				PairingViewModel.StartScanning();
			else
				_ = ChangeInputViews(ParentViewController.ConnectingView.CommandParameter);
		}
		void SubscribeToBluetoothScanning(bool subscribe)
		{
			if (subscribe)
				BluetoothScanner.OnDevicesScanned += BluetoothScanner_OnScannedDevice;
			else
				BluetoothScanner.OnDevicesScanned -= BluetoothScanner_OnScannedDevice;
		}
		protected virtual async void OnConnectedTryAutoClose()
		{
			// The 1.5 s wait keeps the connected state visible. The popup stays open if the
			// scanning popup has appeared meanwhile.
			await Task.Delay(1500);
			if (!IsChildPopupAppearing)
				ClosePopup();
		}
		async void HandleCloseMoreOptions()
		{
			SubscribeToBluetoothScanning(false);
			BluetoothScanner.StopScanning();
			// The device is kept only while connected, so reopening the options after a failed
			// attempt starts with no current device.
			CurrentDevice = IsConnected ? CurrentDevice : null;
			if (State == CardReaderState4.ConnectedView)
				await ParentPopupViewModel.ChangeInputViews(RES.Message, ParentPopupViewModel.State.ToString());
			else
				ClosePopup();
		}
		async void HandleSelect()
		{
			// With nothing picked, the first listed device is used; with an empty list nothing
			// happens.
			_pickerSelectedDevice = _pickerSelectedDevice != null ? _pickerSelectedDevice : _currentDevices.FirstOrDefault();
			if (_pickerSelectedDevice == null)
				return;
			// Cancelling the child's scan token, then polling every 150 ms until Connecting
			// clears, keeps the new connect from overlapping an attempt in progress.
			ChildPopupViewModel.StopScanningSource.Cancel();
			while (Connecting) await Task.Delay(150);
			InternalTryHandleConnect();
		}
		async void ShowMoreOptions(bool startScanning)
		{
			// DialogIsOpen guards against reentry: calls made while it is set return at once.
			if (DialogIsOpen)
				return;
			DialogIsOpen = true;
			SubscribeToBluetoothScanning(true);
			if (!Connecting)
			{
				// When not already connecting, listening is opened for 250 ms before the parent's
				// reader is terminated.
				StartListening();
				await Task.Delay(250);
				StopListening();
			}
			ReaderParrentViewModel.HandleCardReaderTermination();
			ConnectionState = ReaderParrentViewModel.State;
			// An unconnected reader lands in LookingForDevices; a connected one lands in
			// ConnectedView.
			SetState(!IsConnected ? CardReaderState4.LookingForDevices : CardReaderState4.ConnectedView);
			if (!(CurrentDevice is null))
				_currentDevices.Add(CurrentDevice);
			// An empty list with no current device shows the searching view; otherwise the
			// connecting view is shown. In both cases the message changes after showDelayMillis
			// (1000 ms).
			if ((CurrentDevice is null) && !_currentDevices.Any())
			{
				await ChangeInputViews(ReaderParrentViewController.SearchingForView.CommandParameter);
				await Task.Delay(showDelayMillis);
				_ = Input.ChangeInputViews(RES.Message, RES.Searching3);
			}
			else
			{
				await ChangeInputViews(ReaderParrentViewController.ConnectingView.CommandParameter);
				await Task.Delay(showDelayMillis);
				_ = Input.ChangeInputViews(RES.Message, RES.Moving_to_Connecting_View);
			}
			// StopScanningSource must already be set before this runs with startScanning true,
			// because its token is read here.
			if (startScanning)
				BluetoothScanner.StartScanning(_stopScanningSource.Token);
		}
		void HandleStopDeviceLooking()
		{
			BluetoothScanner.StopScanning();
			// Stopping returns a connected reader to ConnectedView and an unconnected one to
			// LookingForDevices.
			SetState(IsConnected ? CardReaderState4.ConnectedView : CardReaderState4.LookingForDevices);
		}
		void HandleStartDeviceLooking()
		{
			if (DialogIsOpen)
				return;
			DialogIsOpen = true;
			SetState(CardReaderState4.LookingForDevices);
			if (!(CurrentDevice is null))
				_currentDevices.Add(CurrentDevice);
		}
		void ResetPicker()
		{
			CurrentDevice = null;
			PickerSelectedDevice = null;
		}
		public void SetCurrentDevice(IBluetoothScannedDevice device)
		{
			CurrentDevice = device;
			_currentDevices.Add(CurrentDevice);
		}
		public void AddAndNotify(IBluetoothScannedDevice newDevice)
		{
			// Devices are matched by Name. For example, if the list holds "A" and a new "A"
			// arrives with a different DisplayName, the existing entry's DisplayName is updated
			// and the count stays at one.
			if (!_currentDevices.Any(device => device.Name == newDevice.Name))
			{
				_currentDevices.Add(newDevice);
			}
			else
			{
				var device = _currentDevices.First(da => da.Name == newDevice.Name);
				device.DisplayName = newDevice.DisplayName;
			}
		}
		async void PhysicalDeviceDeviceLooking()
		{
			// On a first-search hit, a connection is attempted; if it connects, listening is
			// killed and the view goes back. Otherwise the Bluetooth devices view is shown.
			var hasOnFirstSearch = await _connectingViewModel.SearchForCardReaders();
			if (hasOnFirstSearch)
			{
				await _connectingViewModel.ConnectToCardReader();
				if (IsConnected)
				{
					CardReaderManager.KillAllListening();
					_view.HandleBackButtonPressed();
					return;
				}
			}
			await _view.ChangeInputViews(RES.BluetoothDevices, GlobalMemory.ViewKeys.BluetoothDevicesKey);
		}
		void HandleLookForDevices()
		{
			// The physical-device path applies only when this instance is a CardReadingViewModel3
			// in PhysicalDevice mode. Every other case starts looking and opens the options on the
			// main thread.
			if ((this as CardReadingViewModel3)?.OBRType == OBRViewType.PhysicalDevice)
			{
				PhysicalDeviceDeviceLooking();
				return;
			}
			Device.BeginInvokeOnMainThread(() =>
			{
				_view.StartLooking();
				HandleMoreOptions();
			});
		}
	}
}
