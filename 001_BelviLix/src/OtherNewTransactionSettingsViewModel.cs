/*
 * Backs a settings page with a single on/off option: whether duplicate transactions may be
 * processed. When the page appears, it loads the portal flags and sets the option from the loaded
 * AllowDuplicate value. A toggle command flips the option, and a save command sends it back as a
 * new flags record. HandleSaveSettings blocks a second save while one is running.
 * SaveNewTransactionSettings shows a loading dialog, reports the outcome in an alert and returns
 * whether it worked, and the page is popped only after a successful save.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;
using BelviLix.Domain;

namespace BelviLix
{
    public class OtherNewTransactionSettingsViewModel : BaseViewModel
    {
        private readonly ISettingService settingsService;
        private readonly ISettingLoaderService settingLoaderService;
        private GalnelorPortalFlagsRecordData localPortalFlagsRecordData;
        private bool shouldLoadSettings;
        private bool _allowUserToProccesDuplicateTransactions;
        /// <summary>
        /// Set while a save is in flight. HandleSaveSettings checks it first, so a second tap on
        /// save during the await is ignored rather than sending the record twice.
        /// </summary>
        private bool _saving = false;
        private bool _loading = false;

        public OtherNewTransactionSettingsViewModel(
            ISettingLoaderService settingLoaderService,
            ISettingService settingsService)
        {
            this.settingLoaderService = settingLoaderService;
            this.settingsService = settingsService;

    
            // HandleSaveSettings is async void, so the command's Execute returns as soon as the
            // save reaches its first await.
            SaveSettingsCommand = new Command(() => { HandleSaveSettings(); });

            AllowUserToProccesDuplicateTransactionsToggleCommad = new Command(ToggleAllowUserToProccesDuplicateTransactions);

        }

        public override string LeftText => "Other New Transaction Settings";
        public override EventHandler LeftTextClick => null;
        public override string LeftIcon => "ion-android-arrow-back";
        /// <summary>
        /// Builds a new handler on each read. The handler pops the page without awaiting it.
        /// </summary>
        public override EventHandler LeftIconClick => new EventHandler((e, s) => { NavigationService.PopAsync(); });

        public bool AllowUserToProccesDuplicateTransactions
        {
            set { SetProperty(ref _allowUserToProccesDuplicateTransactions, value); }
        }

        public bool Saving
        {
            set { SetProperty(ref _saving, value); }
        }

        public bool Loading
        {
            set { SetProperty(ref _loading, value); }
        }

        public Command SaveSettingsCommand { get; }
        public Command AllowUserToProccesDuplicateTransactionsToggleCommad { get; }

        /// <summary>
        /// If the load reports failure, the toggle keeps the value it already had and no message is
        /// shown.
        /// </summary>
        public override async void OnAppearing()
        {
            var galnelorPortalFlagsRecordData = await settingLoaderService.LoadPortalFlags();
            if (galnelorPortalFlagsRecordData.IsSuccess)
            {
                localPortalFlagsRecordData = galnelorPortalFlagsRecordData.Data;
                AllowUserToProccesDuplicateTransactions = localPortalFlagsRecordData.AllowDuplicate;
                shouldLoadSettings = false;
            }
        }

        private async void HandleSaveSettings()
        {
            if (!_saving)
            {
                Saving = true;
                var recordData = new GalnelorPortalFlagsRecordData
                {
                    AllowDuplicate = _allowUserToProccesDuplicateTransactions
                };

                var result = await SaveNewTransactionSettings(recordData);
                // Cleared before navigating, on success and failure alike, so the user can retry
                // after a failed save.
                Saving = false;

                if (result)
                    await NavigationService.PopAsync();
            }
        }

        private void ToggleAllowUserToProccesDuplicateTransactions()
        {
            // Goes through the property rather than the field so that SetProperty sees the change.
            AllowUserToProccesDuplicateTransactions = !_allowUserToProccesDuplicateTransactions;
        }

        async Task<bool> SaveNewTransactionSettings(GalnelorPortalFlagsRecordData recordData, bool showMessage = true)
        {
            try
            {
                // The loading overlay opened here is closed in the finally block on every path:
                // success, reported failure or thrown exception.
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Saving settings...");
                var saveResult = await settingsService.SavePortalFlags(recordData);

                if (saveResult.IsSuccess)
                {
                    if (showMessage)
                        await DisplayAlert("Success", "The settings have been saved");
                    return true;
                }
                else
                {
                    // A failed result does not return here. It falls through to the final return
                    // false, as the catch path does.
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
