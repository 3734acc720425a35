using System;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Which part of the new-transaction settings the page shows.
    /// </summary>
    public enum PageVisibility
    {
        Settings,
        Picker,
        ReceiptSetting,
        TipSetting,
        OtherNewTransactionSettings,
        AdditionalFieldsSetting
    }

    public partial class NewTransactionSettingsViewModel
    {
        PageVisibility _pageState;
        Command _resetNewTransactionSettingsCommand;

        public string PageTitle { get; private set; }

        public PageVisibility PageState
        {
            get => _pageState;
            set => SetProperty(ref _pageState, value);
        }

        /// <summary>
        /// Back to the settings list from the picker or a section.
        /// </summary>
        void HandleCloseSettings(int levels = 1)
        {
            PageState = PageVisibility.Settings;
        }

        /// <summary>
        /// Saves the user-settings record; a failure is shown unless the caller keeps it quiet.
        /// </summary>
        async void UpdateGalnelorUserSettingsAsync(bool showMessage, bool quiet)
        {
            var result = await settingsService.SaveUserSettings(_localUserSettingRecordData);
            if (result.IsSuccess)
            {
                if (showMessage)
                    CustomDialog.DisplaySnackbarMessage("Settings saved");
            }
            else if (!quiet)
            {
                await DisplayAlert("Ooops", "We could not save the settings due to an error: " + GetErrorMessage(result));
            }
        }

        /// <summary>
        /// Puts the new-transaction settings back to their defaults and saves them.
        /// </summary>
        public Command ResetNewTransactionSettingsCommand => _resetNewTransactionSettingsCommand ?? (_resetNewTransactionSettingsCommand = new Command(() =>
        {
            localUserSettingRecordData = Domain.Services.GalnelorUserSettingRecordData.GetDefaultData();
            ChosenTransactonType = defaultCommandType;
            UpdateGalnelorUserSettingsAsync(true, false);
        }));

        /// <summary>
        /// Someone who is no admin may only hide an option, after a strong confirmation.
        /// </summary>
        public bool TurnOffPropertyRestricted(BindableTogglableOption option) => !ClientState.CurrentUser.IsAdmin;
    }
}
