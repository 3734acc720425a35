/*
 * Wraps one RecurringSchedule as an editable row on a customer's schedules tab. The constructor
 * copies the stored values into string and date fields the view binds to. Edited writes those
 * fields back into the same object just before SaveSchedule creates or updates it. SaveSchedule
 * doesn't check the amount itself; IsScheduleValid is that check. Every service call runs through
 * Task.Run. The status change and the preview act on the stored object, and the popup and open
 * state only drive the row's look.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One schedule on a customer's schedules tab, new or stored: its editable fields, the row's
    /// open and action-popup state, and saving, previewing and (de)activating it.
    /// </summary>
    public class BindableCustomerRecurringSchedule : BaseViewModel
    {
        /// <summary>
        /// The outcome of a status change as the tab shows it.
        /// </summary>
        public class StatusChangeResult
        {
            /// <summary>
            /// False when the service call failed; Message then carries the service's error text
            /// instead of a status line.
            /// </summary>
            public bool IsSuccess { get; set; }
            public string Message { get; set; }
            /// <summary>
            /// The service's reference for the change, or null when the result has no data.
            /// </summary>
            public string ReferenceNumber { get; set; }
        }

        readonly IRecurringSheduleService recurringSheduleService;
        readonly Customer customer;
        readonly ShowPopupDelegate<BindableCustomerRecurringSchedule> showPopupDelegate;
        bool _isOpen;
        bool _isPopupOpen;
        string _scheduleName;
        string _amount;
        IntervalType _intervalType;
        string _intervalCount;
        DateTime _startDate;
        string _description;
        string _amountError;

        public BindableCustomerRecurringSchedule(IRecurringSheduleService recurringSheduleService, RecurringSchedule schedule, Customer customer,
            ShowPopupDelegate<BindableCustomerRecurringSchedule> showPopupDelegate, ShowTooltipDelegate<BindableCustomerRecurringSchedule> showTooltipDelegate,
            GalnelorUserSettingRecordData userSettings, GalnelorRecurringSchedulesRecordData recurringSettings, Principal principal, bool isNew = false)
        {
            this.recurringSheduleService = recurringSheduleService;
            this.customer = customer;
            this.showPopupDelegate = showPopupDelegate;
            IsNew = isNew;
            // A new row starts from a monthly schedule that repeats every 1 interval, starts
            // tomorrow and is active, so its form opens with sensible choices.
            recurringSchedule = schedule ?? new RecurringSchedule
            {
                CustomerId = customer.CustomerId,
                IntervalType = IntervalType.Month,
                IntervalCount = 1,
                StartDate = DateTime.Today.AddDays(1),
                IsActive = true,
            };
            _scheduleName = recurringSchedule.ScheduleName;
            // A new row leaves the amount empty for the user to fill in. A stored one is shown
            // with two decimals in the invariant culture, e.g. 12.5 becomes "12.50".
            _amount = isNew ? null : recurringSchedule.Amount.ToString("0.00", CultureInfo.InvariantCulture);
            _intervalType = recurringSchedule.IntervalType;
            _intervalCount = recurringSchedule.IntervalCount.ToString(CultureInfo.InvariantCulture);
            _startDate = recurringSchedule.StartDate;
            _description = recurringSchedule.Description;
            // A new row opens expanded so its form is visible at once; stored rows start
            // collapsed.
            IsOpen = isNew;

            ShowHideCommand = new Command(() => IsOpen = !IsOpen);
            // Toggles the action popup and tells the owner which row's popup is open: this row
            // when opening, null when closing.
            EllipsesIconCommand = new Command(() =>
            {
                IsPopupOpen = !IsPopupOpen;
                showPopupDelegate?.Invoke(IsPopupOpen ? this : null);
            });
        }

        /// <summary>
        /// The schedule as stored; a new one until it is saved.
        /// </summary>
        public RecurringSchedule recurringSchedule { get; private set; }

        public bool IsNew { get; }
        /// <summary>
        /// A new schedule counts as active, which is also why StatusText shows "New" before it
        /// checks IsActive.
        /// </summary>
        public bool IsActive => IsNew || recurringSchedule.IsActive;
        public string StatusText => IsNew ? "New" : IsActive ? "Active" : "Inactive";
        /// <summary>
        /// Shown as MM/dd/yyyy regardless of the device culture, e.g. "03/07/2025"; a new row shows
        /// "-" because it has no run time yet.
        /// </summary>
        public string NextBillingDate => IsNew ? "-" : recurringSchedule.NextScheduledRunTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

        public bool IsOpen { get => _isOpen; set => SetProperty(ref _isOpen, value); }
        public bool IsPopupOpen { get => _isPopupOpen; set => SetProperty(ref _isPopupOpen, value); }

        public string ScheduleName { get => _scheduleName; set => SetProperty(ref _scheduleName, value); }
        public string Amount { get => _amount; set => SetProperty(ref _amount, value); }
        public IntervalType[] IntervalTypes { get; } = { IntervalType.Day, IntervalType.Week, IntervalType.Month, IntervalType.Year };
        public IntervalType IntervalType { get => _intervalType; set => SetProperty(ref _intervalType, value); }
        public string IntervalCount { get => _intervalCount; set => SetProperty(ref _intervalCount, value); }
        public DateTime StartDate { get => _startDate; set => SetProperty(ref _startDate, value); }
        public string Description { get => _description; set => SetProperty(ref _description, value); }

        /// <summary>
        /// The setter also raises AmountErrorVisible, which depends on this value and has no setter
        /// of its own to raise it.
        /// </summary>
        public string AmountError
        {
            get => _amountError;
            set
            {
                SetProperty(ref _amountError, value);
                RaisePropertyChanged(nameof(AmountErrorVisible));
            }
        }
        public bool AmountErrorVisible => !string.IsNullOrEmpty(AmountError);

        public Command ShowHideCommand { get; }
        public Command EllipsesIconCommand { get; }

        /// <summary>
        /// Parsed with the invariant culture and any number style, so "1,234.50" gives 1234.5.
        /// Empty or unparsable text gives 0, which IsScheduleValid then rejects.
        /// </summary>
        double AmountValue => double.TryParse(Amount, NumberStyles.Any, CultureInfo.InvariantCulture, out var value) ? value : 0;

        /// <summary>
        /// A schedule needs an amount above zero; the row shows why it can't be saved.
        /// </summary>
        public bool IsScheduleValid()
        {
            // "0", "" and "abc" all yield 0 and set the error. A positive value clears any earlier
            // error.
            AmountError = AmountValue > 0 ? null : "Amount must be greater than 0";
            // The row is opened on error so the message below the amount can be seen.
            if (AmountError != null) IsOpen = true;
            return AmountError == null;
        }

        /// <summary>
        /// Mutates the held recurringSchedule in place and returns it. A blank or whitespace name
        /// becomes null and others are trimmed. An interval count that isn't a whole number, e.g.
        /// "" or "2.5", falls back to 1.
        /// </summary>
        RecurringSchedule Edited()
        {
            recurringSchedule.ScheduleName = string.IsNullOrWhiteSpace(ScheduleName) ? null : ScheduleName.Trim();
            recurringSchedule.Amount = AmountValue;
            recurringSchedule.IntervalType = IntervalType;
            recurringSchedule.IntervalCount = int.TryParse(IntervalCount, out var count) ? count : 1;
            recurringSchedule.StartDate = StartDate;
            recurringSchedule.Description = Description;
            return recurringSchedule;
        }

        /// <summary>
        /// IsNew, fixed at construction, chooses between create and update. Either way the current
        /// edits are written into recurringSchedule first.
        /// </summary>
        public async Task<ServiceResult> SaveSchedule()
        {
            if (IsNew)
                return await Task.Run(async () => await recurringSheduleService.CreateRecurringSchedule(Edited()));
            return await Task.Run(async () => await recurringSheduleService.UpdateRecurringScheduleAsync(Edited()));
        }

        /// <summary>
        /// Deactivates an active schedule and activates an inactive one.
        /// </summary>
        public async Task<StatusChangeResult> ChangeActiveStatus()
        {
            // The id is read before the background task starts, so the call uses the schedule as
            // it is now.
            var id = recurringSchedule.ScheduleId;
            // An active schedule is disabled and an inactive one enabled.
            var result = await Task.Run(async () => IsActive
                ? await recurringSheduleService.DisableRecurringScheduleAsync(id)
                : await recurringSheduleService.EnableRecurringScheduleAsync(id));
            // IsActive is read from recurringSchedule, which this method doesn't change, so it
            // still names the state before the call: a schedule that was active reports "Schedule
            // is deactivated".
            return new StatusChangeResult
            {
                IsSuccess = result.IsSuccess,
                Message = result.IsSuccess ? (IsActive ? "Schedule is deactivated" : "Schedule is activated") : result.ErrorMessage.Message,
                ReferenceNumber = result.Data?.RefNum,
            };
        }

        /// <summary>
        /// Shows the next dates the stored schedule will charge.
        /// </summary>
        public async Task PreviewSchedule()
        {
            // Sends the stored schedule, not Edited(), so unsaved edits in the row don't affect
            // the dates shown. On success the dates open in a modal popup under the row's current
            // name; otherwise the error text shows in a popup.
            var result = await Task.Run(async () => await recurringSheduleService.GetUpcomingPaymentDatesAsync(recurringSchedule));
            if (result.IsSuccess)
                await NavPage.PushProviderModalAsync(new PreviewSchedulePopup(new PreviewScheduleViewModel(ScheduleName, result.Data.UpcomingPaymentDates)));
            else
                await DisplayErrorResultPopup(result.ErrorMessage.Message);
        }
    }
}
