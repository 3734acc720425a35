/*
 * Backs the tap-to-phone settings screen, built on a shared tap-to-phone base view model.
 * InitScreen reads the enabled flag from the device configuration storage. The toggle command
 * flips that flag on screen and writes it back under the TapEnabled key. Opening the installed app
 * goes through a launcher link.
 */
using BelviLix.Common;
using BelviLix.Domain.Enums;
using Xamarin.Forms;

namespace BelviLix
{
    public class PayloadFromDeviceConfigurationSettingsPage {}

    public class TapToPhoneSettingsViewModel : AbstractTapToPhoneViewModel
    {
        private readonly IDeviceConfigurationStorageService storageService;

        private readonly Command toggleEnableCommand;

        public TapToPhoneSettingsViewModel(IDeviceConfigurationStorageService storageService,
            BelviLix.Domain.Services.ITransactionService transactionService, ITapToPhonePlatformService tapToPhonePlatformService,
            BelviLix.Domain.ITapToPhoneService tapToPhoneService)
            : base(transactionService, tapToPhonePlatformService, tapToPhoneService)
        {
            this.storageService = storageService;
            // The toggle command is built once and exposed through ToggleEnableCommand.
            toggleEnableCommand = new Command(HandleToggleEnable);
        }

        public override string LeftText { get; }
        public override System.EventHandler LeftTextClick { get; }
        public override string LeftIcon { get; }
        public override System.EventHandler LeftIconClick { get; }

        private bool _isTapToPhoneEnabled;
        public bool IsTapToPhoneEnabled
        {
            get => _isTapToPhoneEnabled;
            set
            {
                _isTapToPhoneEnabled = value;
                OnPropertyChanged(nameof(IsTapToPhoneEnabled));
            }
        }

        /// <summary>
        /// Nothing loads here; the switch state is read from storage in InitScreen instead.
        /// </summary>
        public override void OnAppearing()
        {
        }

        /// <summary>
        /// The switch shows whether tap to phone is enabled in the device configuration.
        /// </summary>
        public void InitScreen()
        {
            // A missing TapToPhone entry counts as off, the same as a stored false.
            IsTapToPhoneEnabled = storageService.GetEnabledTransactionMethods().TryGetValue(TransactionMethodType.TapToPhone, out var enabled) && enabled;
        }

        private void CheckIfTapToPhoneInstalled()
        {
            DependencyService.Get<IInstalledApps>().GetLaunchableApps();
        }

        public Command ToggleEnableCommand => toggleEnableCommand;

        /// <summary>
        /// The installed tap-to-phone app is opened through its link.
        /// </summary>
        protected override Task OnOpenInstalledTapToPhone() => Xamarin.Essentials.Launcher.OpenAsync(BelviLix.Data.TapToPhoneExstension.TapToPhoneDeepLinkBaseUrl);

        /// <summary>
        /// Flipping the flag updates the screen and writes the new value to the device configuration.
        /// </summary>
        private void HandleToggleEnable()
        {
            // Flips the value held in the field first and then stores it, so storage receives the
            // value just shown.
            IsTapToPhoneEnabled = !_isTapToPhoneEnabled;
            UpsertTapToPhoneInStorage();
        }

        private void UpsertTapToPhoneInStorage()
        {
            // Stores the flag under the TapEnabled configuration key.
            storageService.UpsertBool(_isTapToPhoneEnabled, DeviceConfigurationType.TapEnabled);
        }
    }
}
