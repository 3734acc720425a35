/*
 * Loads the recurring-schedule retry settings from the setting service on the first appearance,
 * shows them as editable fields, and saves them back. The two counts are held as text so an entry
 * can hold anything typed; Save parses them and builds a new record. The last loaded or saved
 * record is kept as a baseline, and the change warning compares the fields against it. The action
 * after the last retry is picked in an options modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Recurring settings: whether a schedule is created when its first payment fails, how often
    /// and how far apart a failed payment is retried, and what happens after the last retry. Kept
    /// in the settings store.
    /// </summary>
    public class RecurringSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// A retry count above this shows the warning: 6 shows it, 5 does not, and text that does
        /// not parse shows nothing.
        /// </summary>
        private const int RetryTimesWarningLimit = 5;

        private readonly ISettingService settingService;
        /// <summary>
        /// Null until a load succeeds, which keeps the change warning hidden.
        /// </summary>
        private GalnelorRecurringSchedulesRecordData loadedSettings;
        /// <summary>
        /// After the first appearance, later calls keep the fields as edited instead of reloading
        /// them.
        /// </summary>
        private bool shouldLoadDataOnAppearing = true;
        private bool _loading;
        private bool _saving;
        private bool _allowInitialTransactionToDecline;
        private string _failedTransactionRetryTimes;
        private string _numberOfDaysBetweenRetries;
        private AfterMaxRetriesActionType _afterMaxRetriesActionType;
        private bool _isTooltipMessageFrameVisible;
        private string _tooltipMessageText;

        public RecurringSettingsViewModel(ISettingService settingService)
        {
            this.settingService = settingService;
            // Set from construction so a save tapped before the first load finishes is ignored.
            Loading = true;
            ToggleAllowInitialTransactionToDeclineCommand = new Command(() => AllowInitialTransactionToDecline = !AllowInitialTransactionToDecline);
            OpenAfterMaxRetriesActionTypeCommand = new Command(async () => await OpenAfterMaxRetriesActionTypePicker());
            CloseTooltipsCommand = new Command(() => IsTooltipMessageFrameVisible = false);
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

        public bool AllowInitialTransactionToDecline
        {
            get => _allowInitialTransactionToDecline;
            // The change warning is derived from every editable field, so each setter re-raises
            // it.
            set { SetProperty(ref _allowInitialTransactionToDecline, value); RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible)); }
        }

        public string FailedTransactionRetryTimes
        {
            get => _failedTransactionRetryTimes;
            set
            {
                SetProperty(ref _failedTransactionRetryTimes, value);
                RaisePropertyChanged(nameof(IsFailedTransactionRetryTimesWarningVisible));
                RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible));
            }
        }

        public string NumberOfDaysBetweenRetries
        {
            get => _numberOfDaysBetweenRetries;
            set { SetProperty(ref _numberOfDaysBetweenRetries, value); RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible)); }
        }

        public AfterMaxRetriesActionType AfterMaxRetriesActionType
        {
            get => _afterMaxRetriesActionType;
            set
            {
                SetProperty(ref _afterMaxRetriesActionType, value);
                RaisePropertyChanged(nameof(DisplayAfterMaxRetriesActionType));
                RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible));
            }
        }

        public string DisplayAfterMaxRetriesActionType => AfterMaxRetriesActionTypeExtension.Localization(AfterMaxRetriesActionType);

        /// <summary>
        /// Parsed afresh on each read; an empty field gives false.
        /// </summary>
        public bool IsFailedTransactionRetryTimesWarningVisible => int.TryParse(FailedTransactionRetryTimes, out var times) && times > RetryTimesWarningLimit;

        /// <summary>
        /// A changed processing setting applies only to schedules created later, which the page
        /// warns about.
        /// </summary>
        public bool IsProccessingFieldsChangedWarningVisible => loadedSettings != null
            && (loadedSettings.AllowInitialTransactionToDecline != AllowInitialTransactionToDecline
                || loadedSettings.FailedTransactionRetryTimes.ToString() != FailedTransactionRetryTimes
                || loadedSettings.DaysBetweenRetries.ToString() != NumberOfDaysBetweenRetries
                || loadedSettings.AfterMaxRetriesAction != AfterMaxRetriesActionType);

        public bool IsTooltipMessageFrameVisible { get => _isTooltipMessageFrameVisible; set => SetProperty(ref _isTooltipMessageFrameVisible, value); }

        public string TooltipMessageText { get => _tooltipMessageText; set => SetProperty(ref _tooltipMessageText, value); }

        public Command ToggleAllowInitialTransactionToDeclineCommand { get; }
        public Command OpenAfterMaxRetriesActionTypeCommand { get; }
        public Command CloseTooltipsCommand { get; }
        public Command SaveSettingsCommand { get; }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Cleared before the await so an appearance during the load does not start a second
            // one.
            if (!shouldLoadDataOnAppearing) return;
            shouldLoadDataOnAppearing = false;
            await LoadAsync();
        }

        private async Task LoadAsync()
        {
            try
            {
                Loading = true;
                // Runs off the UI thread; a failed result falls back to the default settings
                // rather than to an error.
                var result = await Task.Run(() => settingService.LoadRecurringSchedulesSettings());
                var settings = result.IsSuccess ? result.Data : GalnelorRecurringSchedulesRecordData.GetDefaultData();
                // With the baseline cleared, the four setters below keep the warning false while
                // they run; it is raised once after the baseline is set.
                loadedSettings = null;
                AllowInitialTransactionToDecline = settings.AllowInitialTransactionToDecline;
                // Turned into text with ToString, the same form the warning compares with, so a
                // value typed as "03" counts as changed from 3.
                FailedTransactionRetryTimes = settings.FailedTransactionRetryTimes.ToString();
                NumberOfDaysBetweenRetries = settings.DaysBetweenRetries.ToString();
                AfterMaxRetriesActionType = settings.AfterMaxRetriesAction;
                loadedSettings = settings;
                RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible));
            }
            catch (Exception ex)
            {
                // On an exception the fields keep what they had, and the baseline may stay null,
                // hiding the warning.
                LogError(ex);
                await DisplayAlert("Recurring settings", "An error occurred while loading the settings", "Ok");
            }
            finally
            {
                // Cleared even on failure, so saving is possible afterwards.
                Loading = false;
            }
        }

        private async Task SaveAsync()
        {
            // Stops a second save while one runs, and any save during a load.
            if (Saving || Loading) return;
            // Both fields must parse as integers; e.g. an empty retry field shows this error and
            // nothing is sent.
            if (!int.TryParse(FailedTransactionRetryTimes, out var retryTimes) || !int.TryParse(NumberOfDaysBetweenRetries, out var daysBetweenRetries))
            {
                await DisplayErrorResultPopup("Enter the number of retries and the days between them");
                return;
            }

            try
            {
                Saving = true;
                // The card-default setting is not edited on this page: it is carried over from the
                // baseline, or true when nothing was loaded.
                var settings = new GalnelorRecurringSchedulesRecordData
                {
                    SetNewCardAsDefault = loadedSettings?.SetNewCardAsDefault ?? true,
                    AllowInitialTransactionToDecline = AllowInitialTransactionToDecline,
                    FailedTransactionRetryTimes = retryTimes,
                    DaysBetweenRetries = daysBetweenRetries,
                    AfterMaxRetriesAction = AfterMaxRetriesActionType
                };
                var response = await Task.Run(() => settingService.SaveRecurringSchedulesSettings(settings));
                if (response.IsSuccess)
                {
                    // The saved record becomes the new baseline, which turns the change warning
                    // off.
                    loadedSettings = settings;
                    RaisePropertyChanged(nameof(IsProccessingFieldsChangedWarningVisible));
                    await DisplaySuccessfullResultPopup("Recurring settings updated");
                }
                else
                {
                    // The service's message is shown when it has one, otherwise a fixed one.
                    await DisplayErrorResultPopup(response.ErrorMessage?.Message ?? "Recurring settings were not saved");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                // Cleared in every case, so a failed save can be retried.
                Saving = false;
            }
        }

        private async Task OpenAfterMaxRetriesActionTypePicker()
        {
            // Only these two actions are offered, each shown by its localized text.
            var values = new[] { AfterMaxRetriesActionType.ContinueNextInterval, AfterMaxRetriesActionType.Disable }
                .ToDictionary(e => e, e => AfterMaxRetriesActionTypeExtension.Localization(e));
            var items = OptionsViewModel.Generate(values);
            // Preselects the option matching the current value; nothing is preselected if none
            // matches.
            items.FirstOrDefault(e => e.Value is AfterMaxRetriesActionType type && type == AfterMaxRetriesActionType)?.Select();
            var vm = new OptionsViewModel("After max. retries", false, items, false, "Apply")
            {
                OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(async picked =>
                {
                    // With nothing picked the value stays as it was; the modal closes either way.
                    if (picked?.FirstOrDefault()?.Value is AfterMaxRetriesActionType type)
                        AfterMaxRetriesActionType = type;
                    await NavPage.PopProviderModalAsync(true);
                }),
                CloseOptionsCommand = new Command(async () => await NavPage.PopProviderModalAsync(true))
            };
            await NavPage.PushProviderModalAsync(new OptionsView(vm), true);
        }
    }
}
