/*
 * A two-step picker where the user chooses a device brand and then a model, and that choice opens
 * an "Add Device" popup. OnAppearing fills the brand list, but only when a principal is signed in.
 * Picking a brand fills the model list, and picking a model pushes a NewDevicePopupPage for a new
 * PEDevice with that model. The back action steps from the model list to the brand list first, and
 * only leaves the page when no brand is selected.
 */
using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class DeviceBrandAndModelSelectionViewModel : BaseViewModel
    {
        /// <summary>
        /// Never changed here; it is handed to each NewDeviceViewModel so the popup can check the
        /// new device against the devices already known.
        /// </summary>
        List<PEDevice> existingDevices;
        bool deviceBrandGenerates = false;

        public DeviceBrandAndModelSelectionViewModel(List<PEDevice> existingDevices)
        {
            this.existingDevices = existingDevices;
        }
        public override string LeftText { get { return "Edit Custom Config"; } }
        public override EventHandler LeftTextClick => HandleBackClick;
        public override string LeftIcon { get { return "Back"; } }
        public override EventHandler LeftIconClick => HandleBackClick;
        public string PageTitle { get { return "Device Brand"; } }

        ObservableCollectionFast<BindableDeviceBrand> _deviceBrands;
        DeviceBrand? _selectedDeviceBrand;
        public ObservableCollectionFast<BindableDeviceBrand> DeviceBrands { get { return _deviceBrands; } }
        /// <summary>
        /// Write-only. Null is ignored, and any other value goes through the same handler as
        /// tapping a brand item.
        /// </summary>
        public DeviceBrand? SelectedDeviceBrand
        {
            set
            {
                if (value != null)
                    HandleDeviceBrandSelect((DeviceBrand)value);
            }
        }
        public bool IsDeviceBrandSelected { get { return _selectedDeviceBrand != null; } }

        ObservableCollectionFast<BindableDeviceModel> _deviceModels;
        public ObservableCollectionFast<BindableDeviceModel> DeviceModels { get { return _deviceModels; } }

        bool _generatingList;
        /// <summary>
        /// While this is true, both lists are hidden. Setting it raises change events for both
        /// visibility properties, which is how the view learns of the change.
        /// </summary>
        public bool GeneratingList
        {
            set
            {
                _generatingList = value;
                OnPropertyChanged(nameof(IsBrandListVisible));
                OnPropertyChanged(nameof(IsModelListVisible));
            }
        }
        /// <summary>
        /// The two visibility flags never both hold: with a brand selected and not generating, only
        /// the model list shows.
        /// </summary>
        public bool IsBrandListVisible { get { return IsDeviceBrandSelected == false && _generatingList == false; } }
        public bool IsModelListVisible { get { return IsDeviceBrandSelected == true && _generatingList == false; } }

        public override async void OnAppearing()
        {
            // Hides the button bar on the shared device-setup page while this picker is shown.
            Pages.Settings.PeripheralSetup.DeviceSetup.DeviceSetupPageView.shared.Buttons.IsVisible = false;

            // With no signed-in principal, the page gets an empty brand collection instead of the
            // supported brands.
            if (await GetIsEcrLive())
            {
                this.GeneratingList = true;
                var devices = new List<DeviceBrand>();
                foreach (DeviceBrand device in IoTReader.ReaderInfo.SupportDevicesBrand)
                    if (device != DeviceBrand.Other && device != DeviceBrand.Unknown) devices.Add(device);
                // Brands are sorted by their enum name text, and each item calls
                // HandleDeviceBrandSelect when tapped.
                _deviceBrands = new ObservableCollectionFast<BindableDeviceBrand>(devices.OrderBy(_ => _.ToString()).Select(_ => new BindableDeviceBrand(_, HandleDeviceBrandSelect)));
                this.GeneratingList = false;
            }
            else
            {
                _deviceBrands = new ObservableCollectionFast<BindableDeviceBrand>();
            }

            // Raised in both branches, because either one replaces the collection instance.
            OnPropertyChanged(nameof(DeviceBrands));
        }

        /// <summary>
        /// Terminals can be added once a merchant is signed in.
        /// </summary>
        async Task<bool> GetIsEcrLive() => await DIContainer.Instance.Resolve<BelviLix.Domain.Services.IPrincipalService>().GetPrincipalAsync() != null;

        private void HandleBackClick(object sender, EventArgs a)
        {
            // With a brand selected, back only clears it and the model list, which returns the
            // view to the brand list.
            if (_selectedDeviceBrand != null)
            {
                _selectedDeviceBrand = null;
                _deviceModels = null;

                OnPropertyChanged(nameof(PageTitle));
                OnPropertyChanged(nameof(IsDeviceBrandSelected));
                OnPropertyChanged(nameof(DeviceModels));
                OnPropertyChanged(nameof(IsBrandListVisible));
                OnPropertyChanged(nameof(IsModelListVisible));
            }
            else
                _ = GoBackAsync();
        }

        async void HandleDeviceBrandSelect(DeviceBrand deviceBrand)
        {
            // Picking brand A twice keeps the model list already built. After a back action the
            // brand is null, so picking A again rebuilds the list.
            var shouldReload = _selectedDeviceBrand != deviceBrand;
            _selectedDeviceBrand = deviceBrand;

            this.GeneratingList = true;
            if (shouldReload)
            {
                var deviceModels = DeviceManager.GetAvailableDevices(deviceBrand);
                _deviceModels = new ObservableCollectionFast<BindableDeviceModel>(deviceModels.OrderBy(_ => _.ToString()).Select(_ => new BindableDeviceModel(_, HandleDeviceModelSelect)));
            }

            OnPropertyChanged(nameof(PageTitle));
            OnPropertyChanged(nameof(IsDeviceBrandSelected));
            OnPropertyChanged(nameof(DeviceModels));

            this.GeneratingList = false;
        }

        /// <summary>
        /// Errors thrown while building the view model or pushing the popup are shown to the user
        /// and logged.
        /// </summary>
        async void HandleDeviceModelSelect(DeviceModel deviceModel)
        {
            try
            {
                var ipDeviceStorageService = new IPDeviceStorageService();

                var viewModel = new NewDeviceViewModel(new PEDevice { Model = deviceModel }, existingDevices, ipDeviceStorageService, DIContainer.Instance.Resolve<IPaymentEngine>()) { Title = "Add Device" };
                // The page goes back only when the popup reports a reload.
                viewModel.SetRefreshDelegate(async (reload) => { if (reload) await GoBackAsync(); });
                await NavPage.PushProviderModalAsync(new NewDevicePopupPage(viewModel));
            }
            catch (Exception ex)
            {
                DialogService.ShowAlert("Error", "There was a problem selecting the device model.");
                LoggingService.ServerLog(ex);
            }
        }
    }
}
