using BelviLix.Common;
using BelviLix.Domain.Enums;
using Xamarin.Forms;

namespace BelviLix
{
    public class PayloadFromDeviceConfigurationSettingsPage {}

    /// <summary>
    /// Settings screen for turning tap-to-phone payments on or off.
    /// </summary>
    public class TapToPhoneSettingsViewModel : AbstractTapToPhoneViewModel
    {
        private readonly IDeviceConfigurationStorageService storageService;

        private readonly Command toggleEnableCommand;

        public TapToPhoneSettingsViewModel(IDeviceConfigurationStorageService storageService)
        {
            this.storageService = storageService;
            toggleEnableCommand = new Command(HandleToggleEnable);
        }

        public override string LeftText { get; }
        public override System.EventHandler LeftTextClick { get; }
        public override string LeftIcon { get; }
        public override System.EventHandler LeftIconClick { get; }

        private bool _isTapToPhoneEnabled;
        public bool IsTapToPhoneEnabled
        {
            set
            {
                _isTapToPhoneEnabled = value;
                OnPropertyChanged(nameof(IsTapToPhoneEnabled));
            }
        }

        /// <summary>
        /// Nothing is loaded on appearing, so the toggle starts at false whatever is stored.
        /// </summary>
        public override void OnAppearing()
        {
        }

        private void CheckIfTapToPhoneInstalled()
        {
            DependencyService.Get<IInstalledApps>().GetLaunchableApps();
        }

        public Command ToggleEnableCommand => toggleEnableCommand;

        /// <summary>
        /// Flipping the flag only updates the screen; the stored value is written only by
        /// UpsertTapToPhoneInStorage, which this class never calls.
        /// </summary>
        private void HandleToggleEnable()
        {
            IsTapToPhoneEnabled = !_isTapToPhoneEnabled;
        }

        private void UpsertTapToPhoneInStorage()
        {
            storageService.UpsertBool(_isTapToPhoneEnabled, DeviceConfigurationType.TapEnabled);
        }
    }
}
