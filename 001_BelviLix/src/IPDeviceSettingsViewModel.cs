/*
 * Drives the settings screen for IP payment devices, keeping the bindable ConnectedDevices list in
 * step with the PEDevice list held by IIPDeviceStorageService. On first appearance it loads the
 * stored devices, drops the AddDevice placeholder and maps the rest through
 * AppHelper.GetIpNameAsync. AddEmptyData then appends a fresh placeholder, saves and rebuilds the
 * list. Returning from a popped page reloads the same way. The toggle commands stamp and save
 * every device and send analytics, or write the default transaction choice (SelectedDeviceIndex,
 * DeviceID, DeviceName) into the device configuration storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Enums.PaymentEngine;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Mobile.Data.Models;
using Plugin.Permissions;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace BelviLix
{
    public class IPDeviceSettingsViewModel : BaseViewModel
    {
        private IIPDeviceStorageService IPDeviceStorageService;
        private ILogger logger;
        private IDeviceConfigurationStorageService deviceConfigurationStorageService;
        public IPDeviceSettingsViewModel(IIPDeviceStorageService IPDeviceStorageService, ILogger logger,
            IDeviceConfigurationStorageService storageService)
        {
            deviceConfigurationStorageService = storageService;
            this.IPDeviceStorageService = IPDeviceStorageService;
            this.logger = logger;
            ToggleEnableCommand = new Command(HandleToggleEnable);
            ConnectNewDeviceCommand = new Command(HandleConnectNewDevice);
            ToggleDefaultMethodCommand = new Command(HandleToggleDefaultMethod);
        }

        /// <summary>
        /// The left side of the bar shows neither text nor an icon, and no click handlers are
        /// attached.
        /// </summary>
        public override string LeftText =>
            string.Empty;

        public override EventHandler LeftTextClick =>
            null;

        public override string LeftIcon =>
            string.Empty;

        public override EventHandler LeftIconClick =>
            null;

        private bool _loading;
        /// <summary>
        /// This property has a setter only; SetProperty stores the value and raises the change
        /// notification for the binding.
        /// </summary>
        public bool Loading
        {
            set => SetProperty(ref _loading, value);
        }

        private ObservableCollectionFast<BindableConnectedDevices> _connectedDevices;
        /// <summary>
        /// The collection is created lazily on first access, so callers never see null.
        /// </summary>
        public ObservableCollectionFast<BindableConnectedDevices> ConnectedDevices =>
            _connectedDevices ??= new ObservableCollectionFast<BindableConnectedDevices>();

        /// <summary>
        /// This flag makes OnAppearing load from storage only once; later reloads come through
        /// OnWillBecomeVisibleAfterPop.
        /// </summary>
        private bool shouldLoadDevices = true;

        private List<PEDevice> existingDevices = null;

        private bool _isIPDeviceEnabled;
        /// <summary>
        /// This property has a setter only. The bound value is read back through _isIPDeviceEnabled
        /// in HandleToggleEnable to choose the analytics value.
        /// </summary>
        public bool IsIPDeviceEnabled
        {
            set
            {
                SetProperty(ref _isIPDeviceEnabled, value);
            }
        }

        private bool _isIPDeviceDefaultTransactionMethod;
        /// <summary>
        /// Setter only; HandleUpsertetDefaultTransactionMethod branches on the backing field, and
        /// OnOkTapped sets it back to false.
        /// </summary>
        public bool IsIPDeviceDefaultTransactionMethod
        {
            set
            {
                SetProperty(ref _isIPDeviceDefaultTransactionMethod, value);
            }
        }

        public Command ConnectNewDeviceCommand { get; }

        public Command ToggleEnableCommand { get; }

        public Command ToggleDefaultMethodCommand { get; }

        private async void HandleConnectNewDevice()
        {
        }

        #region On Appearing/ Refresh Data

        public override async void OnAppearing()
        {
            // Camera permission is requested on every appearance, before the one-time load check.
            await Permissions.RequestAsync<Permissions.Camera>();
            if (shouldLoadDevices)
            {
                // The flag is cleared before the first await, so a second appearance during
                // loading does not start another load.
                shouldLoadDevices = false;
                var data = await IPDeviceStorageService.LoadALLAsync();
                // Only the first AddDevice entry is removed, so the placeholder is not mapped as a
                // real device; AddEmptyData appends a new one.
                var indexOfAddDevice = data.FindIndex(t => t.ConnectionType == EnumConnectionType.AddDevice);
                if (indexOfAddDevice >= 0)
                {
                    data.RemoveAt(indexOfAddDevice);
                }

                var toAdd = await AppHelper.GetIpNameAsync(data);
                existingDevices = data;
                
                // If the mapping yields nothing, the list stays empty and no placeholder is added
                // on this path.
                if (toAdd != null && toAdd.Any())
                {
                    ConnectedDevices.AddRange(toAdd);
                    await AddEmptyData();
                }

            }
        }

        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            // Any bool passed back, true or false, triggers the reload.
            if (data is bool shouldReload)
            {
                RefreshAfterDelete();
            }
        }

        async void RefreshAfterDelete()
        {
            var data = await IPDeviceStorageService.LoadALLAsync();
            
            var toAdd = await AppHelper.GetIpNameAsync(data);
            existingDevices = data;
            // The list is cleared before it is refilled so entries are not duplicated.
            // AddEmptyData then rebuilds it again from storage.
            ConnectedDevices.Reset();
            if (toAdd != null && toAdd.Any())
            {
                ConnectedDevices.AddRange(toAdd);
            }
            await AddEmptyData();
        }
        
        /// <summary>
        /// Returns the result of the store write. The placeholder refresh and the optional toast
        /// run only when that write succeeds.
        /// </summary>
        public async Task<bool> UpsertData(List<PEDevice> data, string successMessage)
        {
            var saved = await IPDeviceStorageService.UpsertAsync(data);
            if (saved)
            {
                await AddEmptyData(successMessage);
            }

            return saved;
        }
        /// <summary>
        /// Reloads storage, replaces the first AddDevice entry with a new placeholder stamped with
        /// the active user and UTC time, saves, and rebuilds ConnectedDevices. For example, stored
        /// [A, AddDevice] becomes [A, new placeholder] before the save.
        /// </summary>
        public async Task<bool> AddEmptyData(string successMessage = null)
        {
            var data = await IPDeviceStorageService.LoadALLAsync();

            var indexOfAddDevice = data.FindIndex(t => t.ConnectionType == EnumConnectionType.AddDevice);
            if (indexOfAddDevice >= 0)
            {
                data.RemoveAt(indexOfAddDevice);
            }

            var cDevice = new PEDevice
            {
                ConnectionType = EnumConnectionType.AddDevice,
                CreatedBy = CKSettings.ActiveUsername,
                CreatedDate = DateTime.UtcNow
            };
            data.Add(cDevice);
            // UpsertAsync filters out AddDevice entries and devices without a ServerIP, and it
            // writes a placeholder only when nothing else qualifies. The local list still holds
            // the new placeholder and is passed on for mapping.
            var saved = await IPDeviceStorageService.UpsertAsync(data);
            if (saved)
            {
                var toAdd = await AppHelper.GetIpNameAsync(data);
                if (toAdd != null && toAdd.Any())
                {
                    // The list is replaced only when the save succeeds and the mapping yields
                    // items. Otherwise ConnectedDevices keeps its old contents and no toast is
                    // shown.
                    ConnectedDevices.Reset();
                    ConnectedDevices.AddRange(toAdd);
                    if (!string.IsNullOrEmpty(successMessage))
                    {
                        UserDialogService.DisplayToast(successMessage);
                    }
                }
            }

            return saved;
        }
        #endregion

        private async void HandleToggleEnable()
        {
            // Every stored device is restamped with the active user and the current UTC time, then
            // saved through UpsertData. That call's result is not checked.
            var myData = await IPDeviceStorageService.LoadALLAsync();
            
            foreach (var device in myData)
            {
                device.ModifiedBy = CKSettings.ActiveUsername;
                device.ModifiedDate = DateTime.UtcNow;
            }
            await UpsertData(myData, null);
            
            if (string.IsNullOrEmpty(deviceConfigurationStorageService.DeviceName))
            {
                // Without a configured device name, the event value is 1 when enabled and 2
                // otherwise; for example, enabled gives "1". With a name, the name itself is sent
                // instead.
                var intData = 2;
                if (_isIPDeviceEnabled)
                {
                    intData = 1;
                }

                Analytics.TrackEvent("Enable_IP_Device", new Dictionary<string, string>
                {
                    {"Enable_IP_Device_String" , intData.ToString()}
                });
            }
            else
            {
                Analytics.TrackEvent("Enable_Different_Device", new Dictionary<string, string>
                {
                    {"Different_String_new_Device" , deviceConfigurationStorageService.DeviceName}
                });
            }
            
        }
        
        private void HandleToggleDefaultMethod()
        {
            HandleUpsertetDefaultTransactionMethod();
        }

        /// <summary>
        /// When the bound value is true, index 0 is chosen and the first connected device becomes
        /// the target. When it is false, index 1 is chosen and DeviceID is cleared. Any exception
        /// is logged and swallowed.
        /// </summary>
        private void HandleUpsertetDefaultTransactionMethod()
        {
            try
            {
                if (ConnectedDevices.Count == 0)
                {
                    UserDialogService.DisplayToast("Default transaction method updated");
                }

                UserDialogService.ShowLoading();

                if (_isIPDeviceDefaultTransactionMethod == true)
                {
                    // Index 0 is written before TryResetDefaultTransactionMethod runs, so it stays
                    // 0 until the alert's Ok handler changes it.
                    deviceConfigurationStorageService.SelectedDeviceIndex = 0;
                    TryResetDefaultTransactionMethod();
                    Analytics.TrackEvent("Default_From_Ipad");
                }
                else
                {
                    deviceConfigurationStorageService.SelectedDeviceIndex = 1;
                    deviceConfigurationStorageService.DeviceID = "";
                    Analytics.TrackEvent("Default_From_Mobile");
                }

                UserDialogService.HideLoading();
            }
            catch (Exception e)
            {
                logger.LogError(e);
            }
        }

        private void TryResetDefaultTransactionMethod()
        {
            // Only the first list entry is considered, and it must have a non-empty
            // DeviceIPAddress to be used.
            if (ConnectedDevices.Count != 0 && !string.IsNullOrEmpty(ConnectedDevices[0].DeviceIPAddress))
            {
                deviceConfigurationStorageService.DeviceName = ConnectedDevices[0].Name;
                deviceConfigurationStorageService.DeviceID = ConnectedDevices[0].DeviceIPAddress;
            }
            else
            {
                // Without a usable device an alert is shown. The switch back to the mobile setting
                // happens only when Ok is tapped, in OnOkTapped.
                AlertDialogHelper.ConfigureAlertDialog("Default Transaction Method",
                        "Error: No Devices Connected! Default Transaction Method Has Been Set to Mobile Device",
                        "Ok", successAction: OnOkTapped)
                    .Show();
            }
        }
        
        /// <summary>
        /// Applies the same settings as the false branch above, turns the bound toggle off and
        /// clears IsDefault on every listed device.
        /// </summary>
        private void OnOkTapped()
        {
            deviceConfigurationStorageService.SelectedDeviceIndex = 1;
            deviceConfigurationStorageService.DeviceID = "";
            IsIPDeviceDefaultTransactionMethod = false;
            foreach (var item in ConnectedDevices)
            {
                item.IsDefault = false;
            }

        }
    }
}
