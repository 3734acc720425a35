/*
 * Shows and saves a user's default transaction type and four merchant flags. The first OnAppearing
 * loads the user settings record and the portal flags record, falling back to default data when a
 * load fails, and copies their values into bindable properties. Toggle commands flip the flags and
 * the picker sets the type. SaveAsync writes the values back into the same two records, saves both
 * and reports the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Transaction settings: the default transaction type of a new transaction (user settings),
    /// and the merchant's receipt, duplicate and split-pay flags (portal flags).
    /// </summary>
    public class TransactionSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// The five types the picker offers; a loaded default outside this list becomes Charge.
        /// </summary>
        private static readonly TransactionProcessType[] TransactionTypes =
        {
            TransactionProcessType.Charge, TransactionProcessType.Credit, TransactionProcessType.AuthOnly,
            TransactionProcessType.GiftIssue, TransactionProcessType.GiftRedeem
        };

        private readonly ISettingService settingService;
        /// <summary>
        /// The loaded records are kept and changed in place on save, so fields this screen does not
        /// show go back as they were loaded.
        /// </summary>
        private GalnelorUserSettingRecordData userSettings;
        private GalnelorPortalFlagsRecordData portalFlags;
        /// <summary>
        /// Loads once per view model; later appearances keep unsaved edits.
        /// </summary>
        private bool shouldLoadDataOnAppearing = true;
        private bool _loading;
        private bool _saving;
        private TransactionProcessType _chosenTransactionType = TransactionProcessType.Charge;
        private bool _sendCustomerReceiptByDefault;
        private bool _sendMeReceiptByDefault;
        private bool _allowUserToProccesDuplicateTransactions;
        private bool _displaySplitPayColumns;

        public TransactionSettingsViewModel(ISettingService settingService)
        {
            this.settingService = settingService;
            // Loading starts true, so SaveAsync does nothing until the first load has finished.
            Loading = true;
            OpenTransactionTypePickerCommand = new Command(async () => await OpenTransactionTypePicker());
            SendCustomerReceiptByDefaultToggleCommad = new Command(() => SendCustomerReceiptByDefault = !SendCustomerReceiptByDefault);
            SendMeReceiptByDefaultToggleCommad = new Command(() => SendMeReceiptByDefault = !SendMeReceiptByDefault);
            AllowUserToProccesDuplicateTransactionsToggleCommad = new Command(() => AllowUserToProccesDuplicateTransactions = !AllowUserToProccesDuplicateTransactions);
            DisplaySplitPayColumnsToggleCommad = new Command(() => DisplaySplitPayColumns = !DisplaySplitPayColumns);
            SaveSettingsCommand = new Command(async () => await SaveAsync());
        }

        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        public override EventHandler LeftTextClick => Handle_CancelClick;
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => Handle_CancelClick;

        public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }
        public bool Saving { get => _saving; set => SetProperty(ref _saving, value); }

        public TransactionProcessType ChosenTransactionType
        {
            get => _chosenTransactionType;
            // The display text depends on the chosen type, so it is raised with it.
            set { SetProperty(ref _chosenTransactionType, value); RaisePropertyChanged(nameof(DisplayChosenTransactionType)); }
        }

        public string DisplayChosenTransactionType => TransactionProcessTypeExtensions.Localization(ChosenTransactionType);

        public bool SendCustomerReceiptByDefault { get => _sendCustomerReceiptByDefault; set => SetProperty(ref _sendCustomerReceiptByDefault, value); }
        public bool SendMeReceiptByDefault { get => _sendMeReceiptByDefault; set => SetProperty(ref _sendMeReceiptByDefault, value); }
        public bool AllowUserToProccesDuplicateTransactions { get => _allowUserToProccesDuplicateTransactions; set => SetProperty(ref _allowUserToProccesDuplicateTransactions, value); }
        public bool DisplaySplitPayColumns { get => _displaySplitPayColumns; set => SetProperty(ref _displaySplitPayColumns, value); }

        public Command OpenTransactionTypePickerCommand { get; }
        public Command SendCustomerReceiptByDefaultToggleCommad { get; }
        public Command SendMeReceiptByDefaultToggleCommad { get; }
        public Command AllowUserToProccesDuplicateTransactionsToggleCommad { get; }
        public Command DisplaySplitPayColumnsToggleCommad { get; }
        public Command SaveSettingsCommand { get; }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Only the first appearance loads.
            if (!shouldLoadDataOnAppearing) return;
            shouldLoadDataOnAppearing = false;
            try
            {
                Loading = true;
                var userResult = await Task.Run(() => settingService.LoadUserSettings());
                // A failed load gives default data, so save still has a record to write into.
                userSettings = userResult.IsSuccess ? userResult.Data : GalnelorUserSettingRecordData.GetDefaultData();
                // The two loads run one after the other, each off the UI thread.
                var flagsResult = await Task.Run(() => settingService.LoadPortalFlags());
                portalFlags = flagsResult.IsSuccess ? flagsResult.Data : GalnelorPortalFlagsRecordData.GetDefaultData();

                var type = TransactionProcessTypeExtensions.ConvertTransactionTypeFromString(userSettings.DefaultTransactionType);
                // Example: a stored type that converts to anything outside TransactionTypes shows
                // Charge, and saving then writes Charge.
                ChosenTransactionType = TransactionTypes.Contains(type) ? type : TransactionProcessType.Charge;
                SendCustomerReceiptByDefault = portalFlags.SendReceipt;
                SendMeReceiptByDefault = portalFlags.SendCopy;
                AllowUserToProccesDuplicateTransactions = portalFlags.AllowDuplicate;
                DisplaySplitPayColumns = portalFlags.DisplaySplitPayColumns;
            }
            catch (Exception ex)
            {
                LogError(ex);
                // Loading is reset in finally, so saving is possible after the alert.
                await DisplayAlert("Transaction settings", "An error occurred while loading the settings", "Ok");
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task SaveAsync()
        {
            // Ignores taps while a save runs or before loading ends.
            if (Saving || Loading) return;
            try
            {
                Saving = true;
                // Copies the screen's values into the records before saving.
                userSettings.DefaultTransactionType = TransactionProcessTypeExtensions.ToSettingString(ChosenTransactionType);
                portalFlags.SendReceipt = SendCustomerReceiptByDefault;
                portalFlags.SendCopy = SendMeReceiptByDefault;
                portalFlags.AllowDuplicate = AllowUserToProccesDuplicateTransactions;
                portalFlags.DisplaySplitPayColumns = DisplaySplitPayColumns;

                // The flags are saved even if the user settings save fails; the two run in order.
                ServiceResult userResult = await Task.Run(() => settingService.SaveUserSettings(userSettings));
                ServiceResult flagsResult = await Task.Run(() => settingService.SavePortalFlags(portalFlags));
                // Example: user settings saved and flags failed reports the flags' error; if both
                // failed, the user settings error wins.
                var failed = !userResult.IsSuccess ? userResult : !flagsResult.IsSuccess ? flagsResult : null;
                // A failure without a message gets the generic "not saved" text.
                if (failed == null)
                    await DisplaySuccessfullResultPopup("Transaction settings updated");
                else
                    await DisplayErrorResultPopup(failed.ErrorMessage?.Message ?? "Transaction settings were not saved");
            }
            catch (Exception ex)
            {
                LogError(ex);
                // Saving is reset in finally, so a retry is possible.
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                Saving = false;
            }
        }

        private async Task OpenTransactionTypePicker()
        {
            // Rebuilt on each opening, with the current choice marked.
            var items = OptionsViewModel.Generate(TransactionTypes.ToDictionary(e => e, e => TransactionProcessTypeExtensions.Localization(e)));
            items.FirstOrDefault(e => e.Value is TransactionProcessType type && type == ChosenTransactionType)?.Select();
            var vm = new OptionsViewModel("Default transaction type", false, items, false, "Apply")
            {
                OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(async picked =>
                {
                    // Only a TransactionProcessType pick changes the choice; an empty pick keeps
                    // it, and the modal closes either way.
                    if (picked?.FirstOrDefault()?.Value is TransactionProcessType type)
                        ChosenTransactionType = type;
                    await NavPage.PopProviderModalAsync(true);
                }),
                CloseOptionsCommand = new Command(async () => await NavPage.PopProviderModalAsync(true))
            };
            // The choice is held on the screen only until Save writes it.
            await NavPage.PushProviderModalAsync(new OptionsView(vm), true);
        }
    }
}
