/*
 * Backs the receipts settings page, which holds four receipt flags: send the customer a receipt,
 * send the merchant a copy, allow SMS receipts, and send the customer an SMS receipt by default.
 * OnAppearing loads the portal flags and copies the four values into the bound properties, and
 * each toggle command flips one of them through its property. The save command builds a new flags
 * record from the four fields and passes it to SaveReceiptsSettings, which shows a loading dialog,
 * reports the outcome in an alert and returns whether it worked. HandleSaveSettings pops the page
 * only on success and ignores repeat saves while one is running. A tooltip frame flag, cleared by
 * CloseTooltipsCommand, feeds two derived visibility properties.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;
using BelviLix.Domain;

namespace BelviLix
{
    public class ReceiptsSettingsViewModel : BaseViewModel
    {
        private readonly ISettingService settingsService;
        private readonly ISettingLoaderService settingLoaderService;
        private GalnelorPortalFlagsRecordData localPortalFlagsRecordData;
        private bool shouldLoadSettings;
        private bool _sendCustomerReceiptByDefault;
        private bool _sendMeReceiptByDefault;
        /// <summary>
        /// Guards HandleSaveSettings against a second save started by another tap while the first
        /// is still awaiting the service.
        /// </summary>
        private bool _saving = false;
        private bool _loading = false;
        private bool _enableSMSReceipts;
        private bool _sendCustomerSMSReceiptByDefault;
        private bool _isTooltipMessageFrameVisible;

        public ReceiptsSettingsViewModel(
            ISettingLoaderService settingLoaderService,
            ISettingService settingsService)
        {
            this.settingLoaderService = settingLoaderService;
            this.settingsService = settingsService;

    
            // HandleSaveSettings is async void, so Execute returns once the save reaches its first
            // await.
            SaveSettingsCommand = new Command(() => { HandleSaveSettings(); });

            SendCustomerReceiptByDefaultToggleCommad = new Command(ToggleSendCustomerReceiptByDefault);
            SendMeReceiptByDefaultToggleCommad = new Command(ToggleSendMeReceiptByDefault);
            EnableSMSReceiptsToggleCommad = new Command(ToggleEnableSMSReceipts);
            SendCustomerSMSReceiptByDefaultToggleCommad = new Command(ToggleSendCustomerSMSReceiptByDefault);
            CloseTooltipsCommand = new Command(CloseTooltips);

        }

        public override string LeftText => "Receipts Settings";
        public override EventHandler LeftTextClick => null;
        public override string LeftIcon => "ion-android-arrow-back";
        /// <summary>
        /// Creates a new handler on each read. The handler pops the page without awaiting it.
        /// </summary>
        public override EventHandler LeftIconClick => new EventHandler((e, s) => { NavigationService.PopAsync(); });

        public bool SendCustomerReceiptByDefault
        {
            set { SetProperty(ref _sendCustomerReceiptByDefault, value); }
        }

        public bool SendMeReceiptByDefault
        {
            set { SetProperty(ref _sendMeReceiptByDefault, value); }
        }

        public bool Saving
        {
            set { SetProperty(ref _saving, value); }
        }

        public bool Loading
        {
            set { SetProperty(ref _loading, value); }
        }

        public bool EnableSMSReceipts
        {
            set { SetProperty(ref _enableSMSReceipts, value); }
        }

        public bool SendCustomerSMSReceiptByDefault
        {
            set { SetProperty(ref _sendCustomerSMSReceiptByDefault, value); }
        }

        public bool IsTooltipMessageFrameVisible
        {
            set { SetProperty(ref _isTooltipMessageFrameVisible, value); }
        }

        /// <summary>
        /// True only when both the tooltip frame flag and the SMS flag are set. Once CloseTooltips
        /// clears the frame flag, this is false whatever _enableSMSReceipts holds.
        /// </summary>
        public bool IsEnableSMSReceiptVisible => _isTooltipMessageFrameVisible && _enableSMSReceipts;
        /// <summary>
        /// Builds on the property above, so all three flags must be true. For example, frame
        /// visible, SMS enabled and SMS-by-default off gives false.
        /// </summary>
        public bool IsSendCustomerSMSReceiptByDefaultVisible => IsEnableSMSReceiptVisible && _sendCustomerSMSReceiptByDefault;

        public Command SaveSettingsCommand { get; }
        public Command SendCustomerReceiptByDefaultToggleCommad { get; }
        public Command SendMeReceiptByDefaultToggleCommad { get; }
        public Command EnableSMSReceiptsToggleCommad { get; }
        public Command SendCustomerSMSReceiptByDefaultToggleCommad { get; }
        public Command CloseTooltipsCommand { get; }

        /// <summary>
        /// A failed load leaves every toggle at its current value with no alert. On success, each
        /// field is set through its property so that SetProperty sees the change.
        /// </summary>
        public override async void OnAppearing()
        {
            var galnelorPortalFlagsRecordData = await settingLoaderService.LoadPortalFlags();

            if (galnelorPortalFlagsRecordData.IsSuccess)
            {
                localPortalFlagsRecordData = galnelorPortalFlagsRecordData.Data;
                SendCustomerReceiptByDefault = localPortalFlagsRecordData.SendReceipt;
                // The record keeps the merchant's own copy as SendCopy, here and in the save below.
                SendMeReceiptByDefault = localPortalFlagsRecordData.SendCopy;
                EnableSMSReceipts = localPortalFlagsRecordData.AllowSMSReceipt;
                SendCustomerSMSReceiptByDefault = localPortalFlagsRecordData.SendSMSReceipt;
                shouldLoadSettings = false;
            }
        }

        private async void HandleSaveSettings()
        {
            if (!_saving)
            {
                Saving = true;
                // The record is built fresh from the four current field values, one per receipt
                // flag.
                var recordData = new GalnelorPortalFlagsRecordData
                {
                    SendReceipt = _sendCustomerReceiptByDefault,
                    SendCopy = _sendMeReceiptByDefault,
                    AllowSMSReceipt = _enableSMSReceipts,
                    SendSMSReceipt = _sendCustomerSMSReceiptByDefault
                };

                var result = await SaveReceiptsSettings(recordData);

                // Reset before navigating, on both outcomes, so a failed save can be tried again.
                Saving = false;

                if (result)
                    await NavigationService.PopAsync();
            }
        }

        private void ToggleSendCustomerReceiptByDefault()
        {
            SendCustomerReceiptByDefault = !_sendCustomerReceiptByDefault;
        }

        private void ToggleSendMeReceiptByDefault()
        {
            SendMeReceiptByDefault = !_sendMeReceiptByDefault;
        }

        /// <summary>
        /// Flipping this flag also changes what IsEnableSMSReceiptVisible and
        /// IsSendCustomerSMSReceiptByDefaultVisible compute, since both read _enableSMSReceipts.
        /// </summary>
        private void ToggleEnableSMSReceipts()
        {
            EnableSMSReceipts = !_enableSMSReceipts;
        }

        private void ToggleSendCustomerSMSReceiptByDefault()
        {
            SendCustomerSMSReceiptByDefault = !_sendCustomerSMSReceiptByDefault;
        }

        /// <summary>
        /// Public as well as bound to CloseTooltipsCommand. It only hides the frame, which also
        /// makes both derived visibility properties false.
        /// </summary>
        public void CloseTooltips()
        {
            IsTooltipMessageFrameVisible = false;
        }

        async Task<bool> SaveReceiptsSettings(GalnelorPortalFlagsRecordData recordData, bool showMessage = true)
        {
            try
            {
                // The overlay shown here is hidden in the finally block whether the save succeeds,
                // reports failure or throws.
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Saving settings...");
                var saveResult = await settingsService.SavePortalFlags(recordData);

                if (saveResult.IsSuccess)
                {
                    // showMessage defaults to true and the only caller here passes nothing, so the
                    // success alert is shown before returning true.
                    if (showMessage)
                        await DisplayAlert("Success", "The settings have been saved");
                    return true;
                }
                else
                {
                    // A failed result falls through to the final return false, as a caught
                    // exception does.
                    var errorMessage = GetErrorMessage(saveResult);
                    await DisplayAlert("Ooops", "We could not save the settings due to an error: " + errorMessage);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                await DisplayAlert("Ooops", "We could not save the settings due to an error, please try again later");
            }
            finally
            {
                Acr.UserDialogs.UserDialogs.Instance.Hide();
            }

            return false;
        }
    }
}
