/*
 * Backs the new-transaction settings page with the current user's setting record, a default
 * transaction type and commands that open the picker or the settings sections. The record starts
 * as the user's stored record or a new one, is replaced when OnAppearing loads settings
 * successfully, and is changed in place when the user picks a type or opens a section. Visibility
 * properties and section handlers read the record's "Show" and "Authenticate" values together with
 * the user's admin flag. OnAppearing must finish before type changes show a snackbar, because the
 * first assignment of the default type is not meant to be announced.
 */
using BelviLix.Domain;
using BelviLix.Common;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class NewTransactionSettingsViewModel : BaseViewModel
    {
        readonly ISettingService settingsService;
        readonly ISettingLoaderService settingLoaderService;

        /// <summary>
        /// Stays true from construction until the first OnAppearing has assigned the default type,
        /// so the ChosenTransactonType setter does not show its snackbar for that assignment.
        /// </summary>
        bool shouldLoadSettings;

        /// <summary>
        /// When the user already had a record, this is that same instance, so writes such as
        /// DefaultCommandType also change ClientState.CurrentUser's record.
        /// </summary>
        GalnelorUserSettingRecordData _localUserSettingRecordData;

        bool _loading;
        CommandType _chosenTransactonType;
        List<CommandType> _transactionTypeItems;

        public NewTransactionSettingsViewModel(ISettingLoaderService settingLoaderService, ISettingService settingsService)
        {
            PageTitle = "New Transaction Settings";

            shouldLoadSettings = true;

            // A new record is used when none is stored, so the visibility properties can read
            // fields without null checks; that new record is not attached to ClientState here.
            if (ClientState.CurrentUser.GalnelorUserSettingRecord == null)
            {
                _localUserSettingRecordData = new GalnelorUserSettingRecordData();
            }
            else
            {
                _localUserSettingRecordData = ClientState.CurrentUser.GalnelorUserSettingRecord;
            }

            this.settingsService = settingsService;
            this.settingLoaderService = settingLoaderService;
            OpenTransactionTypePickerCommand = new Command(HandleOpenTransactionTypePicker);
            // Only the first selected item is used; a null or empty list gives null, which the
            // handler ignores.
            TransactionTypeOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(items => HandleTransactionTypeOptionClick(items?.FirstOrDefault()));
            ClosePicker = new Command(HandleClosePicker);
            OpenAdditionalFieldsSettingsCommand = new Command(HandleOpenAdditionalFieldsSettings);
            OpenReceiptsSettingsCommand = new Command(HandleReceiptsSettingsSettings);
            OpenTipSettingsCommand = new Command(HandleTipSettingsSettings);
            OpenOtherNewTransactionSettingsCommand = new Command(HandleOtherNewTransactionSettingsSettings);

        }

        public override string LeftText => "Reset";

        /// <summary>
        /// Shows a yes/no dialog naming the current type ("None" for Ignore). Only YES resets the
        /// type, and it does so after the awaited completion dialog, because the setter drops
        /// values while IsCustomDialogOpen is true.
        /// </summary>
        public override EventHandler LeftTextClick => (sender, e) =>
        {
            CustomDialog.DisplayAlert(
                "Reset default setting",
                $"Are you sure you want to reset the default transaction \"{(_chosenTransactonType == CommandType.Ignore ? "None" : _chosenTransactonType.ToString())}\" to default setting Sale? This is locked from other devices. Once set, you will need to reset in the settings of the target device.",
                DialogButton.YES_NO,
                async (choice) => {
                    if (choice == DialogButton.YES)
                    {
                        await CustomDialog.InCompleteActionDialog.OpenCompleteConfirmAsync("Default transaction type reset successfully.");
                        ChosenTransactonType = CommandType.Sale;
                    }
                }
                );

        };

        public override string LeftIcon => ParkedCardIcons.reset;

        /// <summary>
        /// The icon and the text run the same reset handler.
        /// </summary>
        public override EventHandler LeftIconClick => LeftTextClick;

        /// <summary>
        /// Replacing the record raises change notifications for itself and for each derived
        /// property that reads it.
        /// </summary>
        GalnelorUserSettingRecordData localUserSettingRecordData
        {
            set
            {
                _localUserSettingRecordData = value;
                OnPropertyChanged();
                // The derived properties read the record, so they are raised together whenever
                // the record is replaced.
                OnPropertyChanged(nameof(defaultCommandType));
                OnPropertyChanged(nameof(DisplayChosenTransactionType));
                OnPropertyChanged(nameof(IsReceiptSettingsVisible));
                OnPropertyChanged(nameof(IsOtherNewTransactionSettingsVisible));
            }
        }
        public bool Loading { set => SetProperty(ref _loading, value); }

        /// <summary>
        /// Falls back to Sale when there is no record or its default is Ignore. For example, a
        /// stored Refund gives Refund, and a stored Ignore gives Sale.
        /// </summary>
        private CommandType defaultCommandType => _localUserSettingRecordData == null || _localUserSettingRecordData.DefaultCommandType == CommandType.Ignore ? CommandType.Sale : _localUserSettingRecordData.DefaultCommandType;
        /// <summary>
        /// Write-only. Any value set while a custom dialog is open is dropped completely: the
        /// field, the record and the notifications stay as they were.
        /// </summary>
        public CommandType ChosenTransactonType
        {
            set
            {
                if (CustomDialog.IsCustomDialogOpen)
                {
                    return;
                }

                SetProperty(ref _chosenTransactonType, value);

                // Written into the record even when SetProperty found the value unchanged.
                _localUserSettingRecordData.DefaultCommandType = value;
                OnPropertyChanged(nameof(IsDefaultTransactionTypeVisible));
                OnPropertyChanged(nameof(DisplayChosenTransactionType));

                // This is the same HandleCloseSettings call made when the user taps the type that
                // is already chosen.
                HandleCloseSettings();

                // Silent during the initial load; later changes show a snackbar such as "Default
                // transaction type changed to Void".
                if (shouldLoadSettings == false)
                {
                    CustomDialog.DisplaySnackbarMessage($"Default transaction type changed to {value.ToString()}");
                }
            }
        }
        /// <summary>
        /// Ignore reads as "None"; for example, Refund gives "Currently Set To: Refund".
        /// </summary>
        public string DisplayChosenTransactionType => $"Currently Set To: {(_chosenTransactonType == CommandType.Ignore ? "None" : _chosenTransactonType.ToString())}";
        /// <summary>
        /// Keeps only Sale, Void, Refund, AuthOnly, CaptureAuth and Batch, in input order, and
        /// keeps duplicates; a null value makes LINQ's Where throw.
        /// </summary>
        List<CommandType> TransactionTypeItems { set => _transactionTypeItems = value.Where(x => x == CommandType.Sale || x == CommandType.Void || x == CommandType.Refund || x == CommandType.AuthOnly || x == CommandType.CaptureAuth || x == CommandType.Batch).ToList(); }
        /// <summary>
        /// "Show" makes the section visible to everyone, "Authenticate" makes it visible only to
        /// admins, and any other value, null included, hides it. The next two properties follow the
        /// same rule.
        /// </summary>
        public bool IsDefaultTransactionTypeVisible =>
            _localUserSettingRecordData.IsTransactionTypeVisible == "Show"
            || (_localUserSettingRecordData.IsTransactionTypeVisible == "Authenticate" && ClientState.CurrentUser.IsAdmin);

        public bool IsReceiptSettingsVisible =>
            _localUserSettingRecordData.IsReceiptSectionVisible == "Show"
            || (_localUserSettingRecordData.IsReceiptSectionVisible == "Authenticate" && ClientState.CurrentUser.IsAdmin);
        public bool IsOtherNewTransactionSettingsVisible =>
            _localUserSettingRecordData.IsOtherSettingsSectionVisible == "Show"
            || (_localUserSettingRecordData.IsOtherSettingsSectionVisible == "Authenticate" && ClientState.CurrentUser.IsAdmin);

        public Command OpenTransactionTypePickerCommand { get; }

        public Command<List<BindableOptionsViewItem>> TransactionTypeOptionSelectedCommand { get; }

        public Command ClosePicker { get; }
        public Command OpenAdditionalFieldsSettingsCommand { get; }
        public Command OpenReceiptsSettingsCommand { get; }
        public Command OpenTipSettingsCommand { get; }
        public Command OpenOtherNewTransactionSettingsCommand { get; }

        /// <summary>
        /// Runs as async void, so the caller does not wait for it. A failed load, or a successful
        /// one with no data, keeps the record from construction, and the default type is then taken
        /// from that record.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            Loading = true;

            var recordData = await settingsService.LoadUserSettings();

            if (recordData.IsSuccess && recordData.Data != null)
            { 
                // The chained assignment stores the loaded data both in ClientState and in the
                // local record, and raises the record's notifications.
                ClientState.CurrentUser.GalnelorUserSettingRecord = localUserSettingRecordData = recordData.Data;
            }

            // This assignment is silent because shouldLoadSettings is still true; it is dropped if
            // a custom dialog is open.
            ChosenTransactonType = defaultCommandType;

            Loading = false;
            shouldLoadSettings = false;
        }

        async void HandleOpenTransactionTypePicker()
        {
            // CheckAdminAccess gets the section's visibility value and a permission name; a false
            // result leaves everything unchanged.
            if (!await ClientState.CurrentUser.CheckAdminAccess(_localUserSettingRecordData.IsTransactionTypeVisible, "EditDefaultTransactionType"))
            {
                return;
            }

            // Marks the section "Show" and asks for a settings update without awaiting it, so the
            // page state switches right after the call returns.
            _localUserSettingRecordData.IsTransactionTypeVisible = "Show";
            UpdateGalnelorUserSettingsAsync(false, true);

            ResetTransactionTypeItems();
            PageState = PageVisibility.Picker;
        }

        async void HandleClosePicker()
        {
            HandleCloseSettings(1);
        }

        async void HandleTransactionTypeOptionClick(BindableOptionsViewItem newClick)
        {
            if (newClick == null)
            {
                return;
            }

            // Picking the type that is already chosen only closes the picker, so no setter runs
            // and no snackbar appears.
            if (_chosenTransactonType == (CommandType)newClick.ID)
            {
                HandleCloseSettings();
                return;
            }

            // Reassigns the list through the filtering setter before raising its notification, so
            // the list holds only the six allowed types.
            TransactionTypeItems = _transactionTypeItems;
            OnPropertyChanged(nameof(TransactionTypeItems));
            ChosenTransactonType = (CommandType)newClick.ID;
        }

        async void HandleOpenAdditionalFieldsSettings()
        {
            // Additional fields, tips and other settings all share IsOtherSettingsSectionVisible
            // and the "EditDefaultTransactionSetting" permission, so granting access to one of
            // them marks all three "Show".
            if (!await ClientState.CurrentUser.CheckAdminAccess(_localUserSettingRecordData.IsOtherSettingsSectionVisible, "EditDefaultTransactionSetting"))
            {
                return;
            }

            _localUserSettingRecordData.IsOtherSettingsSectionVisible = "Show";
            UpdateGalnelorUserSettingsAsync(false, true);
            PageState = PageVisibility.AdditionalFieldsSetting;
        }

        async void HandleReceiptsSettingsSettings()
        {
            // Receipts have their own visibility field and their own permission name.
            if (!await ClientState.CurrentUser.CheckAdminAccess(_localUserSettingRecordData.IsReceiptSectionVisible, "EditDefaultReceiptSetting"))
            {
                return;
            }

            _localUserSettingRecordData.IsReceiptSectionVisible = "Show";
            UpdateGalnelorUserSettingsAsync(false, true);
            PageState = PageVisibility.ReceiptSetting;
        }

        async void HandleTipSettingsSettings()
        {
            if (!await ClientState.CurrentUser.CheckAdminAccess(_localUserSettingRecordData.IsOtherSettingsSectionVisible, "EditDefaultTransactionSetting"))
            {
                return;
            }

            _localUserSettingRecordData.IsOtherSettingsSectionVisible = "Show";
            UpdateGalnelorUserSettingsAsync(false, true);
            PageState = PageVisibility.TipSetting;
        }

        async void HandleOtherNewTransactionSettingsSettings()
        {
            if (!await ClientState.CurrentUser.CheckAdminAccess(_localUserSettingRecordData.IsOtherSettingsSectionVisible, "EditDefaultTransactionSetting"))
            {
                return;
            }

            _localUserSettingRecordData.IsOtherSettingsSectionVisible = "Show";
            UpdateGalnelorUserSettingsAsync(false, true);
            PageState = PageVisibility.OtherNewTransactionSettings;
        }

        void ResetTransactionTypeItems()
        {
            // Marks the item whose ID equals the chosen type's integer value as SELECTED and every
            // other item as NOT_SELECTED; a null list is skipped.
            void resetState(List<BindableOptionsViewItem> items)
            {
                if (items == null)
                    return;

                foreach (var item in items)
                {
                    if ((item.ID == (int)_chosenTransactonType))
                    {
                        item.SelectState = BindableOptionsViewItem.State.SELECTED;
                    }
                    else
                    {
                        item.SelectState = BindableOptionsViewItem.State.NOT_SELECTED;
                    }
                }
            }
        }
    }
}
