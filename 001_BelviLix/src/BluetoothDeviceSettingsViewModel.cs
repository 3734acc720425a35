/*
 * Backs the Bluetooth settings screen. Enabled and default-transaction flags are written through
 * storageService. An in-memory devices list is loaded from bluetoothDeviceStorageService, together
 * with a collection of bindable rows whose commands call back into DisconnectDevice, DeleteDevice
 * and SelectDevice. Adding a device pushes the scanning view model modally while listening for
 * BluetoothDeviceConnectedMessage, and each reported device is confirmed and saved. Changes to
 * which device is default are announced with ConnectedBluetoohDevicesUpdatedMessage. The devices
 * field must be assigned, as LoadDevices does, before toggling the default method or connecting a
 * device, since both read it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public class BluetoothDeviceSettingsViewModel : BaseViewModel
    {
        private readonly IDeviceConfigurationStorageService storageService;
        private readonly IBluetoothDeviceStorageService bluetoothDeviceStorageService;

        /// <summary>
        /// The same scanning view model gets this screen's OnAppearing forwarded to it and is also
        /// pushed modally to find new devices.
        /// </summary>
        ScanningForBluetoothDevicesViewModel SearchingBluetoothDevicesViewModel;
        private bool _isBluetoothDeviceEnabled,
                     _isBluetoothDeviceDefaultTransactionMethod;

        /// <summary>
        /// The bound rows are rebuilt as a whole in LoadDevices and grown one row at a time in
        /// ConnectDevice.
        /// </summary>
        ObservableCollectionFast<BindableConnectedBluetoothDevice> _connectedDevices;

        /// <summary>
        /// Stored devices held in memory; the rows in ConnectedDevices are built from this list.
        /// </summary>
        List<BluetoothSettingsDevice> devices;

        bool shouldLoadDevices;

        public BluetoothDeviceSettingsViewModel(IDeviceConfigurationStorageService storageService,
            IBluetoothDeviceStorageService bluetoothDeviceStorageService, ScanningForBluetoothDevicesViewModel searchingBluetoothDevicesViewModel)
        {
            this.storageService = storageService;
            this.bluetoothDeviceStorageService = bluetoothDeviceStorageService;
            this.SearchingBluetoothDevicesViewModel = searchingBluetoothDevicesViewModel;

            ToggleEnableCommand = new Command(HandleToggleEnable);
            ToggleDefaultMethodCommand = new Command(HandleToggleDefaultMethod);
            ConnectNewDeviceCommand = new Command(HandleConnectNewDevice);
        }

        public override string LeftText => MobileResource.Settings_Device_Bluetooth_Title;

        public override System.EventHandler LeftTextClick => null;

        public override string LeftIcon => Images.ArrowBack20;

        public override System.EventHandler LeftIconClick => null;

        /// <summary>
        /// This property and the others with only a setter store into their backing field and raise
        /// change notification; the logic below reads the backing fields directly.
        /// </summary>
        public bool IsBluetoothDeviceEnabled
        {
            set
            {
                _isBluetoothDeviceEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsBluetoothDeviceDefaultTransactionMethod
        {
            set
            {
                _isBluetoothDeviceDefaultTransactionMethod = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollectionFast<BindableConnectedBluetoothDevice> ConnectedDevices
        {
            get => _connectedDevices;
        }

        bool _loading;
        public bool Loading
        {
            set
            {
                _loading = value;
                OnPropertyChanged();
            }
        }

        public Command ToggleEnableCommand { get; }

        public Command ToggleDefaultMethodCommand { get; }

        public Command ConnectNewDeviceCommand { get; }

        public override void OnAppearing()
        {
            base.OnAppearing();

            SearchingBluetoothDevicesViewModel.OnAppearing();
        }

        /// <summary>
        /// The new stored value is the inverse of the current backing field. For example, with
        /// enabled true, the default-transaction flag is cleared both in the UI and in storage, and
        /// then the stored enabled flag becomes false.
        /// </summary>
        void HandleToggleEnable()
        {
            if (_isBluetoothDeviceEnabled)
            {
                IsBluetoothDeviceDefaultTransactionMethod = false;

                storageService.IsBluetoothDeviceDefaultTransactionMethod = false;

                shouldLoadDevices = true;
            }

            storageService.IsBluetoothDeviceEnabled = !_isBluetoothDeviceEnabled;

            return;
        }
        /// <summary>
        /// The default method can only be toggled while at least one device is known. With none, an
        /// error alert is shown and is not awaited.
        /// </summary>
        void HandleToggleDefaultMethod()
        {
            if (devices.Count > 0)
            {
                storageService.IsBluetoothDeviceDefaultTransactionMethod = !_isBluetoothDeviceDefaultTransactionMethod;

                return;
            }

            DialogService.DisplayAlertAsync(
                MobileResource.Common_Error,
                MobileResource.Settings_Device_Bluetooth_ActiveDevice_Required,
                MobileResource.Common_OK);
        }

        /// <summary>
        /// Copies the stored flag into the bindable property. When the flag is off, it runs
        /// TryResetDefaultTransactionMethod.
        /// </summary>
        void HandleUpsertetDefaultTransactionMethod()
        {
            IsBluetoothDeviceDefaultTransactionMethod = storageService.IsBluetoothDeviceDefaultTransactionMethod;

            if (!_isBluetoothDeviceDefaultTransactionMethod)
                TryResetDefaultTransactionMethod();
        }

        /// <summary>
        /// Finds the rows whose device is marked default and, if there is one, runs the first row's
        /// select command. That goes through SelectDevice and its confirmation dialog, and the
        /// updated message below is sent without waiting for that dialog.
        /// </summary>
        void TryResetDefaultTransactionMethod()
        {
            var enabledBluetoothDevices = ConnectedDevices
                        .Where(x => x.IsSelected)
                        .ToArray();

            if (enabledBluetoothDevices.Length == 0)
                return;

            enabledBluetoothDevices[0].SelectDeviceCommand.Execute(null);

            MessagingCenter.Send<ConnectedBluetoohDevicesUpdatedMessage>(new ConnectedBluetoohDevicesUpdatedMessage(), nameof(ConnectedBluetoohDevicesUpdatedMessage));
        }

        /// <summary>
        /// The subscription is made before the push so that devices reported while the scanner is
        /// open reach HandleDeviceConnected. It is removed once the awaited push returns.
        /// </summary>
        async void HandleConnectNewDevice()
        {
            MessagingCenter.Subscribe<BluetoothDeviceConnectedMessage, List<BluetoothSettingsDevice>>
                (this, nameof(BluetoothDeviceConnectedMessage), HandleDeviceConnected);

            await PushModalAsync(SearchingBluetoothDevicesViewModel);

            MessagingCenter.Unsubscribe<BluetoothDeviceConnectedMessage, List<BluetoothSettingsDevice>>
                (this, nameof(BluetoothDeviceConnectedMessage));
        }

        /// <summary>
        /// Runs on a background task: it reloads devices, builds the rows from them, replaces the
        /// collection field and raises change for ConnectedDevices.
        /// </summary>
        async Task LoadDevices()
        {
            await Task.Run(async () =>
            {
                devices = await GetConnectedDevices();

                // The field is replaced and raised as changed, so bindings read the new list.
                _connectedDevices = new ObservableCollectionFast<BindableConnectedBluetoothDevice>(await GetBindedDevices());

                OnPropertyChanged(nameof(ConnectedDevices));
            });
        }

        /// <summary>
        /// First normalizes the default flags. When the default-transaction method is off, the list
        /// is returned as stored. When it is on, there are four cases: exactly one enabled device
        /// is kept as is; several enabled devices go through ResetBluetoothDevices; an empty list
        /// is returned unchanged; and when none is enabled, the first device is enabled and saved.
        /// For example, with A and B both enabled, both lose IsDefault and are saved again.
        /// </summary>
        async Task<List<BluetoothSettingsDevice>> GetConnectedDevices()
        {
            var devices = await bluetoothDeviceStorageService.GetConnectedDevices();

            SetActiveDevice(devices);

            if (!_isBluetoothDeviceDefaultTransactionMethod)
                return devices;

            var enabledDevices = devices.Where(x => x.IsEnabled)
                .ToList();

            if (enabledDevices.Count == 1)
                return devices;

            if (enabledDevices.Count > 1)
                return await ResetBluetoothDevices(devices);

            if (devices.Count == 0)
                return devices;

            devices[0].IsEnabled = true;

            await EnableBluetoothDevice(devices[0]);
            
            return devices;
        }

        /// <summary>
        /// A lone device always becomes default. Otherwise, a single default is left alone, and if
        /// there are several defaults all of them are cleared. For example, with three devices and
        /// two defaults, no device ends up default. With zero defaults, nothing changes.
        /// </summary>
        void SetActiveDevice(List<BluetoothSettingsDevice> devices)
        {
            if (devices.Count == 1)
            {
                devices[0].IsDefault = true;

                return;
            }

            var defaultDevices = devices.Where(x => x.IsDefault)
                .ToList();

            if (defaultDevices.Count == 1)
                return;

            foreach (var device in defaultDevices)
            {
                device.IsDefault = false;
            }
        }

        /// <summary>
        /// Clears IsDefault on every device and saves them all concurrently. Task.WhenAll rethrows
        /// a failed save once all of the saves finish.
        /// </summary>
        async Task<List<BluetoothSettingsDevice>> ResetBluetoothDevices(List<BluetoothSettingsDevice> devices)
        {
            var downsertTasks = new List<Task>();

            foreach (var device in devices)
            {
                device.IsDefault = false;

                var task = EnableBluetoothDevice(device);

                downsertTasks.Add(task);
            }

            await Task.WhenAll(downsertTasks.ToArray());

            return devices;
        }

        async Task EnableBluetoothDevice(BluetoothSettingsDevice device)
        {
            await bluetoothDeviceStorageService.SaveConnectedDevice(device);
        }

        /// <summary>
        /// Builds the rows on a thread-pool task, wiring each one to this view model's three
        /// handlers.
        /// </summary>
        Task<List<BindableConnectedBluetoothDevice>> GetBindedDevices()
        {
           return Task.Run(()
                => devices.Select(x
                    => new BindableConnectedBluetoothDevice(x, DisconnectDevice, DeleteDevice, SelectDevice)).ToList());
        }

        /// <summary>
        /// After confirmation, the device is marked disabled, deleted from storage and dropped from
        /// devices. Unlike DeleteDevice, it does not touch ConnectedDevices.
        /// </summary>
        async Task DisconnectDevice(BluetoothSettingsDevice device)
        {
            var userChoice = await DialogService.DisplayConfirmAsync(
                MobileResource.Settings_Device_Bluetooth_DisconnectDevice_Header,
                MobileResource.Settings_Device_Bluetooth_DisconnectDevice_Message,
                MobileResource.Common_Accept,
                MobileResource.Common_Cancel);

            if (!userChoice)
                return;

            device.IsEnabled = false;

            await bluetoothDeviceStorageService.DeleteConnectedDevice(device);

            devices.Remove(device);

            if (device.IsDefault)
                TryResetDefaultTransactionMethod();
        }

        async Task DeleteDevice(BluetoothSettingsDevice device)
        {
            var userChoice = await DialogService.DisplayConfirmAsync(
                MobileResource.Settings_Device_Bluetooth_DeleteDevice_Header,
                MobileResource.Settings_Device_Bluetooth_DeleteDevice_Message,
                MobileResource.Common_Yes,
                 MobileResource.Common_Cancel);

            if (!userChoice)
                return;

            device.IsEnabled = false;

            await bluetoothDeviceStorageService.DeleteConnectedDevice(device);

            devices.Remove(device);

            // A new wrapper around the same device is passed in, with no delegates.
            ConnectedDevices.Remove(new BindableConnectedBluetoothDevice(device, null, null, null));

            if (device.IsDefault)
                TryResetDefaultTransactionMethod();
        }

        /// <summary>
        /// After confirmation, each stored device is made default and enabled only if it equals the
        /// chosen one, and the devices are saved one after another. For example, choosing B from A,
        /// B and C leaves only B default and enabled.
        /// </summary>
        async Task SelectDevice(BluetoothSettingsDevice device)
        {
            var userChoice = await DialogService.DisplayConfirmAsync(
                MobileResource.Settings_Device_Bluetooth_SetDefaultDevice_Header,
                MobileResource.Settings_Device_Bluetooth_SetDefaultDevice_Message,
                MobileResource.Common_Yes,
                MobileResource.Common_Cancel);

            if (!userChoice)
                return;
            
            foreach (var savedDevice in devices)
            {
                savedDevice.IsDefault = savedDevice.Equals(device);

                savedDevice.IsEnabled = savedDevice.IsDefault;

                await bluetoothDeviceStorageService.SaveConnectedDevice(savedDevice);
            }

            MessagingCenter.Send<ConnectedBluetoohDevicesUpdatedMessage>(new ConnectedBluetoohDevicesUpdatedMessage(), nameof(ConnectedBluetoohDevicesUpdatedMessage));
        }

        /// <summary>
        /// Null or empty reports are ignored. Any exception from TryConnectDevice is caught here
        /// and shown as a generic add-device error alert.
        /// </summary>
        async void HandleDeviceConnected(BluetoothDeviceConnectedMessage sender, List<BluetoothSettingsDevice> newDevices)
        {
            if (newDevices == null || newDevices.Count == 0)
                return;

            try
            {
                await TryConnectDevice(newDevices);
            }
            catch
            {
                await DialogService.DisplayAlertAsync(MobileResource.Common_Error,
                    MobileResource.Settings_Device_Bluetooth_AddDevice_Error_Message);
            }
        }

        /// <summary>
        /// Devices are handled one at a time, so their confirmation dialogs appear in sequence. The
        /// names of the added devices are collected, and one success alert is shown per name.
        /// </summary>
        async Task TryConnectDevice(List<BluetoothSettingsDevice> devices)
        {
            var connectedDevices = new List<string>();

            foreach (var device in devices)
            {
                var success = await ConnectDevice(device);

                if (success)
                    connectedDevices.Add(device.Name);
            }

            string successMessage;

            if(connectedDevices.Count == 0)
            {
                successMessage = MobileResource.Settings_Device_Bluetooth_AddDevice_Error_Message;
            }
            else
            {
                foreach (var connectedDevice in connectedDevices)
                {
                    successMessage = string.Format(
                                    MobileResource.Settings_Device_Bluetooth_AddDevice_Success_Message,
                                    connectedDevice);

                    await DialogService.DisplayAlertAsync(MobileResource.Common_Success,
                                    successMessage);
                }
            }
            
            
        }

        /// <summary>
        /// A device whose Id is already in devices is skipped without asking the user, and so is a
        /// device the user declines.
        /// </summary>
        async Task<bool> ConnectDevice(BluetoothSettingsDevice device)
        {
            var deviceExists = devices.Exists(x => x.Id == device.Id);

            if (deviceExists)
                return false;

            var userChoice = await DialogService.DisplayConfirmAsync(MobileResource.Settings_Device_Bluetooth_AddDevice_SelectDevice_Header,
                $"Would you like to add the device {device.Name} as a bluetooth terminal",
                MobileResource.Common_Yes,
                MobileResource.Common_Cancel);

            if (!userChoice)
                return false;

            // Adding saves the device and adds it to the in-memory devices list and rows.
            await EnableBluetoothDevice(device);

            devices.Add(device);

            ConnectedDevices.Add(new BindableConnectedBluetoothDevice(device, DisconnectDevice, DeleteDevice, SelectDevice));

            return true;
        }
        
        
    }
}
