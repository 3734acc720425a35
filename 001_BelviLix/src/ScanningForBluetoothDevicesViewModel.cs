/*
 * Drives a popup that scans for Bluetooth devices and lets the user pick one. The start command
 * attaches five handlers to the scanner's events: a permission result starts the scan, each
 * discovered device is appended to _currentDevices, and failure or scan-start events show their
 * popups. The close, stop and select commands cancel _stopScanningSource and detach the same
 * handlers; select also closes the modal and then hands the chosen device to SelectDevice. The
 * device list, picked device and token source arrive through write-only setters and must be set
 * before the handlers that use them run.
 */
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using BelviLix.Common;

namespace BelviLix
{
    public partial class ScanningForBluetoothDevicesViewModel : PopupViewModel
    {
        private IVP3300BluetoothScanner BluetoothScanner { get; }

        /// <summary>
        /// Awaited only after the popup has closed. It has to be assigned before a selection, since
        /// HandleSelect invokes it without a null check.
        /// </summary>
        public SelectDeviceDelegate<IBluetoothScannedDevice> SelectDevice;
        public OpenDelegateAsync OpenSettingsDelegate;


        /// <summary>
        /// Stays null until CurrentDevices or ResetPicker sets it, so a device discovered before
        /// then makes AddAndNotify throw.
        /// </summary>
        public ObservableCollection<IBluetoothScannedDevice> _currentDevices;
        IBluetoothScannedDevice _pickerSelectedDevice;
        CancellationTokenSource _stopScanningSource;

        delegate Task<bool> ScanStartedDelegate();

        Command _closeMoreOptionsCommand;
        Command _startDeviceLooking;
        Command _stopDeviceLooking;
        Command _selectCommand;

        public ObservableCollection<IBluetoothScannedDevice> CurrentDevices
        {
            set
            {
                _currentDevices = value;
            }
        }

        public IBluetoothScannedDevice PickerSelectedDevice
        {
            set
            {
                _pickerSelectedDevice = value;
            }
        }

        public CancellationTokenSource StopScanningSource
        {
            set
            {
                _stopScanningSource = value;
            }
        }

        public bool IsLookingForDevices { get; private set; } = false;

        public Command CloseMoreOptionsCommand
        {
            get { return _closeMoreOptionsCommand; }
        }

        public Command StartDeviceLookingCommand
        {
            get { return _startDeviceLooking; }
        }

        public Command StopDeviceLookingCommand
        {
            get { return _stopDeviceLooking; }
        }

        public Command SelectCommand
        {
            get { return _selectCommand; }
        }


        public ScanningForBluetoothDevicesViewModel(IVP3300BluetoothScanner bluetoothScanner)
        {
            BluetoothScanner = bluetoothScanner;
           
            _closeMoreOptionsCommand = PopupCommandWithAction(HandleCloseMoreOptions);
            _startDeviceLooking = PopupCommandWithAction(HandleStartDeviceLooking);
            _stopDeviceLooking = PopupCommandWithAction(HandleStopDeviceLooking);
            _selectCommand = PopupCommandWithAction(HandleSelect);
        }

        /// <summary>
        /// Cancel uses a null check here, so closing works even when no token source was supplied.
        /// Handlers are detached before the modal is popped, so no scanner event reaches a closed
        /// popup.
        /// </summary>
        async void HandleCloseMoreOptions()
        {
            _stopScanningSource?.Cancel();

            SubscribeToBluetoothScanning(false);

            await Navigation.PopModalAsync();
        }

        void HandleStartDeviceLooking()
        {
            SubscribeToBluetoothScanning(true);

            IsLookingForDevices = true;
        }

        void ResetPicker()
        {
            _currentDevices = new ObservableCollection<IBluetoothScannedDevice>();
            _pickerSelectedDevice = null;
        }

        void HandleStopDeviceLooking()
        {
            IsLookingForDevices = false;

            // Unlike the close path, this needs _stopScanningSource to be set, or the command
            // throws.
            _stopScanningSource.Cancel();

            SubscribeToBluetoothScanning(false);
        }

        async void HandleSelect()
        {
            if (_pickerSelectedDevice == null)
            {
                return;
            }

            // Copying and clearing the pick first makes a repeated tap return at the null check
            // above instead of selecting twice.
            var _deviceSelected = _pickerSelectedDevice;
            _pickerSelectedDevice = null;

            //Stop the looking process.
            _stopScanningSource.Cancel();

            SubscribeToBluetoothScanning(false);

            await Navigation.PopModalAsync();

            await SelectDevice(_deviceSelected);
        }

        public override void OnManagedDispose()
        {
        }

        /// <summary>
        /// Each call with true adds one more copy of every handler, so starting twice without
        /// stopping makes each event run twice; each call with false removes one copy.
        /// </summary>
        void SubscribeToBluetoothScanning(bool subscribe)
        {
            if (subscribe)
            {
                BluetoothScanner.BluetoothScanStarted += iOS_BluetoothScanner_OnBluetoothScanStarted;
                BluetoothScanner.BluetoothDeviceDiscovered += BluetoothScanner_OnScannedDevice;
                BluetoothScanner.BluetoothCouldNotStart += BluetoothScanner_OnBluetoothDisabled;
                BluetoothScanner.BluetoothPermissionsNotGranted += BluetoothScanner_OnBluetoothPermissionsNotGranted;
                BluetoothScanner.BluetoothPersmissionGrantResult += BluetoothScanner_OnBluetoothPermissionsGrantResult;
                return;
            }

            BluetoothScanner.BluetoothScanStarted -= iOS_BluetoothScanner_OnBluetoothScanStarted;
            BluetoothScanner.BluetoothDeviceDiscovered -= BluetoothScanner_OnScannedDevice;
            BluetoothScanner.BluetoothCouldNotStart -= BluetoothScanner_OnBluetoothDisabled;
            BluetoothScanner.BluetoothPermissionsNotGranted -= BluetoothScanner_OnBluetoothPermissionsNotGranted;
            BluetoothScanner.BluetoothPersmissionGrantResult -= BluetoothScanner_OnBluetoothPermissionsGrantResult;
        }

        /// <summary>
        /// Any grant result starts the scan; the argument is not read.
        /// </summary>
        async void BluetoothScanner_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg obj)
        {
            BluetoothScanner.BeginScanning();
        }

        async void BluetoothScanner_OnBluetoothPermissionsNotGranted()
        {
            await ErrorNoAccessToBluetooth();
        }

        void BluetoothScanner_OnScannedDevice(IBluetoothScannedDevice device)
        {
            //Precondition: we are on the main thread!
            AddAndNotify(device);
        }

        async void BluetoothScanner_OnBluetoothDisabled()
        {
            await ErrorWhenScanningForDevices();
        }

        async void iOS_BluetoothScanner_OnBluetoothScanStarted()
        {
            await ScanningForDevices();
        }

        void AddAndNotify(IBluetoothScannedDevice newDevice)
        {
            // There is no duplicate check, so a device reported twice is listed twice. The
            // ObservableCollection raises its change event on Add, so a bound list updates.
            _currentDevices.Add(newDevice);
        }
    }
}
