/*
 * Loads the display settings once, when the screen first appears, lets the user change them
 * through pickers and a toggle, and writes them back on save. LoadAsync reads the user and
 * dashboard records on worker threads, uses defaults when a read fails, and copies the values into
 * bindable properties. SaveAsync copies the properties back onto the same user record and saves
 * the date range as a new dashboard record. OpenPicker shows an options list as a modal, with the
 * current value preselected, and passes the picked value to a setter.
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
    /// Display settings: the time zone, the dashboard's date range, the screen the app opens on
    /// and whether batches open on the open ones. They are kept in the settings store; after a
    /// save the user settings are read back, which caches the time zone and first screen for the
    /// next start.
    /// </summary>
    public class DisplaySettingsViewModel : BaseViewModel, ITimezonePickedReciver
    {
        /// <summary>
        /// Labels for the first-screen picker; its keys are the only values the picker offers. A
        /// stored value missing here, such as None, is shown by DisplayChosenFirstScreen as the
        /// Dashboard label.
        /// </summary>
        private static readonly Dictionary<FirstScreenType, string> FirstScreenNames = new Dictionary<FirstScreenType, string>
        {
            { FirstScreenType.Dashboard, "Dashboard" },
            { FirstScreenType.Transactions, "Transactions" },
            { FirstScreenType.NewTransactions, "New Transaction" },
            { FirstScreenType.Customers, "Customers" },
            { FirstScreenType.RecurringSchedules, "Recurring Schedules" },
            { FirstScreenType.Batches, "Batches" },
            { FirstScreenType.SendPaymentRequest, "Send Payment Request" },
        };

        /// <summary>
        /// The ranges the dashboard picker offers, in this order; their labels come from
        /// TransactionHistoryDateLocalization.
        /// </summary>
        private static readonly HistoryDate[] DashboardDateRanges =
        {
            HistoryDate.Today, HistoryDate.Yesterday, HistoryDate.Last2Days, HistoryDate.Last3Days, HistoryDate.Last4Days,
            HistoryDate.Last5Days, HistoryDate.Last6Days, HistoryDate.Last7Days, HistoryDate.Last30Days, HistoryDate.Last60Days,
            HistoryDate.Last90Days
        };

        private readonly ISettingService settingService;
        /// <summary>
        /// The record that LoadAsync reads. SaveAsync changes three fields on it and saves it
        /// whole, so fields this screen does not edit go back as they were read.
        /// </summary>
        private GalnelorUserSettingRecordData userSettings;
        /// <summary>
        /// The data loads only on the first appearance, so the page appearing again, for instance
        /// after a picker modal closes, keeps choices that are not yet saved.
        /// </summary>
        private bool shouldLoadDataOnAppearing = true;
        private bool _loading;
        private bool _saving;
        private string _chosenTimezone;
        private HistoryDate _chosenDashboardDateRange;
        private FirstScreenType _chosenFirstScreen;
        private bool _openBatchesByDefault;

        public DisplaySettingsViewModel(ISettingService settingService)
        {
            this.settingService = settingService;
            // Loading starts true so that SaveAsync's guard ignores a save tapped before LoadAsync
            // has filled userSettings.
            Loading = true;
            OpenTimezonePickerCommand = new Command(async () => await TimezonePickerMediator.ShowPicker(this, ChosenTimezone));
            // The dictionary maps each range to its label, and the setter stores the picked range.
            // ChosenDashboardDateRange's setter then refreshes the shown label.
            OpenDashboardDateRangePickerCommand = new Command(async () => await OpenPicker("Dashboard date range",
                DashboardDateRanges.ToDictionary(e => e, e => e.TransactionHistoryDateLocalization()), ChosenDashboardDateRange,
                value => ChosenDashboardDateRange = value));
            OpenFirstScreenPickerCommand = new Command(async () => await OpenPicker("First screen", FirstScreenNames, ChosenFirstScreen,
                value => ChosenFirstScreen = value));
            ToggleOpenBatchesByDefaultCommand = new Command(() => OpenBatchesByDefault = !OpenBatchesByDefault);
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

        public string ChosenTimezone { get => _chosenTimezone; set => SetProperty(ref _chosenTimezone, value); }

        public HistoryDate ChosenDashboardDateRange
        {
            get => _chosenDashboardDateRange;
            // DisplayChosenDashboardDateRange is computed from this value, so its change is raised
            // here too, or the label would keep showing the old range.
            set { SetProperty(ref _chosenDashboardDateRange, value); RaisePropertyChanged(nameof(DisplayChosenDashboardDateRange)); }
        }

        public string DisplayChosenDashboardDateRange => ChosenDashboardDateRange.TransactionHistoryDateLocalization();

        public FirstScreenType ChosenFirstScreen
        {
            get => _chosenFirstScreen;
            set { SetProperty(ref _chosenFirstScreen, value); RaisePropertyChanged(nameof(DisplayChosenFirstScreen)); }
        }

        public string DisplayChosenFirstScreen => FirstScreenNames.TryGetValue(ChosenFirstScreen, out var name) ? name : FirstScreenNames[FirstScreenType.Dashboard];

        public bool OpenBatchesByDefault { get => _openBatchesByDefault; set => SetProperty(ref _openBatchesByDefault, value); }

        public Command OpenTimezonePickerCommand { get; }
        public Command OpenDashboardDateRangePickerCommand { get; }
        public Command OpenFirstScreenPickerCommand { get; }
        public Command ToggleOpenBatchesByDefaultCommand { get; }
        public Command SaveSettingsCommand { get; }

        public void RecivedTimezone(string timezone)
        {
            ChosenTimezone = timezone;
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            if (!shouldLoadDataOnAppearing) return;
            // The flag is cleared before awaiting, so an appearance during the load does not start
            // a second one.
            shouldLoadDataOnAppearing = false;
            await LoadAsync();
        }

        private async Task LoadAsync()
        {
            try
            {
                Loading = true;
                // The service runs off the UI thread. A failed result falls back to default data,
                // and no error is shown; only an exception reaches the catch.
                var userResult = await Task.Run(() => settingService.LoadUserSettings());
                userSettings = userResult.IsSuccess ? userResult.Data : GalnelorUserSettingRecordData.GetDefaultData();
                var dashboardResult = await Task.Run(() => settingService.LoadDashboardSettings());
                var dashboardSettings = dashboardResult.IsSuccess ? dashboardResult.Data : GalnelorDashboardSettingRecordData.GetDefaultData();

                ChosenTimezone = userSettings.Timezone;
                ChosenFirstScreen = userSettings.InitialPage;
                OpenBatchesByDefault = userSettings.DisplayOpenBatchesByDefault;
                // The date range comes from the separate dashboard record, not from the user
                // record.
                ChosenDashboardDateRange = dashboardSettings.Date;
            }
            catch (Exception ex)
            {
                LogError(ex);
                // After an exception, the properties keep whatever values were set before the
                // throw.
                await DisplayAlert("Display settings", "An error occurred while loading the settings", "Ok");
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task SaveAsync()
        {
            // Blocks a second tap while a save is running, and blocks a save while loading.
            if (Saving || Loading) return;
            try
            {
                Saving = true;
                userSettings.Timezone = ChosenTimezone;
                userSettings.InitialPage = ChosenFirstScreen;
                userSettings.DisplayOpenBatchesByDefault = OpenBatchesByDefault;
                var userResult = await Task.Run(() => settingService.SaveUserSettings(userSettings));
                // Both saves run even when the first one failed; the dashboard record carries only
                // Date.
                var dashboardResult = await Task.Run(() => settingService.SaveDashboardSettings(new GalnelorDashboardSettingRecordData { Date = ChosenDashboardDateRange }));

                if (userResult.IsSuccess && dashboardResult.IsSuccess)
                {
                    // Reading the settings back caches the time zone and first screen on the device.
                    await Task.Run(() => settingService.LoadUserSettings());
                    await DisplaySuccessfullResultPopup("Display settings updated");
                }
                else
                {
                    // With both saves failed, the user result's error is shown: the dashboard
                    // result is picked only when the user save succeeded.
                    ServiceResult failed = userResult.IsSuccess ? dashboardResult : (ServiceResult)userResult;
                    // Used when the failed result has no error message.
                    await DisplayErrorResultPopup(failed.ErrorMessage?.Message ?? "Display settings were not saved");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                Saving = false;
            }
        }

        private async Task OpenPicker<T>(string title, Dictionary<T, string> values, T selected, Action<T> onSelected)
        {
            var items = OptionsViewModel.Generate(values);
            // Preselects the item whose Value equals the current selection; if none matches,
            // nothing is preselected.
            items.FirstOrDefault(e => e.Value is T value && EqualityComparer<T>.Default.Equals(value, selected))?.Select();
            var vm = new OptionsViewModel(title, false, items, false, "Apply")
            {
                OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(async picked =>
                {
                    var item = picked?.FirstOrDefault();
                    // A separator, or a value of another type, is ignored, but the modal still
                    // closes.
                    if (item != null && !item.IsSeparator && item.Value is T value)
                        onSelected(value);
                    await NavPage.PopProviderModalAsync(true);
                }),
                CloseOptionsCommand = new Command(async () => await NavPage.PopProviderModalAsync(true))
            };
            // The returned task completes once the modal is pushed, not when a value is picked.
            await NavPage.PushProviderModalAsync(new OptionsView(vm), true);
        }
    }
}
