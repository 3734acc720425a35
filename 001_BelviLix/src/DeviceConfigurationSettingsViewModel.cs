/*
 * Backs the device configuration settings page. The header's back text and back icon both pop the
 * page. Three commands each push one device settings page under the same absolute route prefix.
 * The tap-to-phone view model is injected and kept so its screen can be initialised before its
 * page is shown, while the Bluetooth and IP commands only navigate.
 */
using System;
using System.Reactive.Linq;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Common.Enums;
using BelviLix.Mobile.Common.Messaging;
using BelviLix.Mobile.Common.Services.DeviceConfigurationStorage;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public class DeviceConfigurationSettingsViewModel : BaseViewModel
    {
        private readonly TapToPhoneSettingsViewModel _tapToPhoneSettingsViewModel;
        /// <summary>
        /// Exposes the injected instance itself, so bindings see the same object that
        /// HandleOpenTapToPhoneSettings initialises.
        /// </summary>
        public TapToPhoneSettingsViewModel tapToPhoneSettingsViewModel => _tapToPhoneSettingsViewModel;

        public DeviceConfigurationSettingsViewModel(TapToPhoneSettingsViewModel tapToPhoneSettingsViewModel)
        {
            this._tapToPhoneSettingsViewModel = tapToPhoneSettingsViewModel;
            this._openTapToPhoneSettingsCommand = new Command(() => HandleOpenTapToPhoneSettings());
            this._openBluetoothDeviceSettingsCommand = new Command(() => HandleOpenBluetoothDeviceSettings());
            this._openIPDeviceSettingsCommand = new Command(() => HandleOpenIPDeviceSettings());
        }

        public override string LeftText => NavigationConstants.Back;
        public override EventHandler LeftTextClick => this.HandleGoBack;

        public override string LeftIcon => default(char).ToString();
        public override EventHandler LeftIconClick => this.HandleGoBack;

        private void HandleGoBack(object sender, EventArgs e)
        {
            // The navigation task is discarded because event handlers return void, so any failure
            // in it is not observed here.
            _ = this.GoBackAsync();
        }

        private readonly Command _openTapToPhoneSettingsCommand;
        private readonly Command _openBluetoothDeviceSettingsCommand;
        private readonly Command _openIPDeviceSettingsCommand;

        public Command OpenTapToPhoneSettingsCommand => _openTapToPhoneSettingsCommand;
        public Command OpenBluetoothDeviceSettingsCommand => _openBluetoothDeviceSettingsCommand;
        public Command OpenIPDeviceSettingsCommand => _openIPDeviceSettingsCommand;

        private async void HandleOpenTapToPhoneSettings()
        {
            // InitScreen runs before navigation begins, so the target page binds to a view model
            // that has already been set up.
            this._tapToPhoneSettingsViewModel.InitScreen();

            // The leading // makes the route absolute (settings navigation, then device
            // configuration, then the page) rather than relative to the current page.
            await this.GoToAsync($"//{NavigationConstants.SettingsNavigation}/{NavigationConstants.DeviceConfigurationSettings}/{NavigationConstants.TapToPhoneSettingsPageRoute}");
        }

        private async void HandleOpenBluetoothDeviceSettings()
        {
            await this.GoToAsync($"//{NavigationConstants.SettingsNavigation}/{NavigationConstants.DeviceConfigurationSettings}/{NavigationConstants.BluetoothDeviceSettings}");
        }

        private async void HandleOpenIPDeviceSettings()
        {
            await this.GoToAsync($"//{NavigationConstants.SettingsNavigation}/{NavigationConstants.DeviceConfigurationSettings}/{NavigationConstants.IpDeviceSettings}");
        }
    }
}
