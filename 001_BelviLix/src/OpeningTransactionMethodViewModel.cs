/*
 * Popup view model offering the ways to open a transaction: tap-to-phone, a Bluetooth device, an
 * IP device and manual entry. Each is a bindable clickable option, and a further command opens
 * device configuration settings. It is built with an AppFlow, which it keeps in a readonly field.
 */
using Autofac;
using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Essentials;

using BelviLix.Common;
using BelviLix.Common.Infrastructure.Resources;
using BelviLix.Domain.Infrastructure;
using BelviLix.Mobile.Common;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class OpeningTransactionMethodViewModel : PopupViewModel
    {
        /// <summary>
        /// The field is named like its type and, being readonly, can only be assigned during
        /// construction.
        /// </summary>
        private readonly AppFlow AppFlow;

        private BindableClickableOption _tapToPhoneOptions;
        private BindableClickableOption _bluetoothDeviceOptions;
        private BindableClickableOption _IPDeviceOptions;
        private BindableClickableOption _manualTransactionOptions;

        private Command _openDeviceConfigurationSettingsCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpeningTransactionMethodViewModel(AppFlow appFlow)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReloadSettings()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBindableClickOptions()
        {
        }

        public BindableClickableOption TapToPhoneOptions
        {
            // There is no getter, so the option can be replaced but not read back through this
            // property.
            set => SetProperty(ref _tapToPhoneOptions, value, nameof(TapToPhoneOptions));
        }
        public BindableClickableOption BluetoothDeviceOptions
        {
            set => SetProperty(ref _bluetoothDeviceOptions, value, nameof(BluetoothDeviceOptions));
        }
        public BindableClickableOption IPDeviceOptions
        {
            set => SetProperty(ref _IPDeviceOptions, value, nameof(IPDeviceOptions));
        }
        public BindableClickableOption ManualTransactionOptions
        {
            set => SetProperty(ref _manualTransactionOptions, value, nameof(ManualTransactionOptions));
        }

        public Command OpenDeviceConfigurationSettingsCommand => _openDeviceConfigurationSettingsCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleOpenDeviceConfigurationSettings()
        {
        }
    }
}
