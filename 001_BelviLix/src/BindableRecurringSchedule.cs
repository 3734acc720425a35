/*
 * Wraps one RecurringSchedule as a bindable list row, copying the model's fields into
 * display-ready properties once, at construction. The AsItem factory builds a real row with
 * callbacks from the list owner. The AsLoadMore factory builds a placeholder with no schedule and
 * no callbacks, flagged IsLoadMore and showing IsLoading. The commands hand the original schedule
 * back to the owner's delegates, toggle the options panel, or push a delete-confirmation popup
 * that receives the schedule id and the after-delete delegate.
 */
using System;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    public class BindableRecurringSchedule : BaseViewModel
    {
        /// <summary>
        /// The three delegates come from whoever creates the row and are null on the load-more
        /// placeholder, which is why the handlers invoke them with ?.
        /// </summary>
        private readonly NewDelegate<RecurringSchedule> newDelegate;
        private readonly DeleteDelgate<RecurringSchedule> afterDeleteDelegate;
        private readonly OpenDelegate<RecurringSchedule> openScheduleDelegate;
        /// <summary>
        /// Keeps the domain object so that commands pass the real schedule back, not the formatted
        /// display strings.
        /// </summary>
        private RecurringSchedule originSchedule;

        /// <summary>
        /// Month/day/year is used for both dates; the start date is also formatted with the
        /// schedule's CalendarCulture, while the next billing date uses plain ToString.
        /// </summary>
        private const string DateFormat = "MM/dd/yyyy";

        #region properties

        private string _scheduleName;
        public string ScheduleName
        {
            get { return _scheduleName; }
            set { SetProperty(ref _scheduleName, value); }
        }

        private string _customerName;
        public string CustomerName
        {
            get { return _customerName; }
            set { SetProperty(ref _customerName, value); }
        }

        private double _totalAmount;
        public double TotalAmount
        {
            get { return _totalAmount; }
            set { SetProperty(ref _totalAmount, value); }
        }

        private string _startDate;
        public string StartDate
        {
            get { return _startDate; }
            set { SetProperty(ref _startDate, value); }
        }

        private string _nextBillingDate;
        public string NextBillingDate
        {
            get { return _nextBillingDate; }
            set { SetProperty(ref _nextBillingDate, value); }
        }

        private string _frequency;
        public string Frequency
        {
            get { return _frequency; }
            set { SetProperty(ref _frequency, value); }
        }

        private bool _isScheduleActive;
        public bool IsScheduleActive
        {
            get { return _isScheduleActive; }
            set
            {
                SetProperty(ref _isScheduleActive, value);
                // IsScheduleActiveText is computed with no backing field, so its change must be
                // raised by hand or bound labels would keep the old "Active"/"Inactive" text.
                RaisePropertyChanged(nameof(IsScheduleActiveText));
            }
        }

        public string IsScheduleActiveText => IsScheduleActive ? "Active" : "Inactive";

        private ScheduleLastTransactionStatusType _status;

        public ScheduleLastTransactionStatusType Status
        {
            get { return _status; }
            set
            {
                // The colour notifications are raised only when SetProperty reports a real change,
                // so setting the same status again refreshes nothing.
                if (SetProperty(ref _status, value))
                {
                    RaisePropertyChanged(nameof(StatusTextColor));
                    RaisePropertyChanged(nameof(StatusBackgroundColor));
                }
            }
        }

        public bool IsStatusNone => Status == ScheduleLastTransactionStatusType.None;

        /// <summary>
        /// Approved shows green, Error red and Declined yellow; every other value, None included,
        /// is transparent, so no badge colour appears.
        /// </summary>
        public Color StatusTextColor
        {
            get
            {
                switch (Status)
                {
                    case ScheduleLastTransactionStatusType.Approved:
                        return Colors.GreenDark;
                    case ScheduleLastTransactionStatusType.Error:
                        return Colors.DefaultRed;
                    case ScheduleLastTransactionStatusType.Declined:
                        return Colors.DarkYellow;
                    default:
                        return Color.Transparent;
                }
            }
        }

        public Color StatusBackgroundColor
        {
            get
            {
                switch (Status)
                {
                    case ScheduleLastTransactionStatusType.Approved:
                        return Colors.GreenLight;
                    case ScheduleLastTransactionStatusType.Error:
                        return Colors.DefaultRedAlpha005;
                    case ScheduleLastTransactionStatusType.Declined:
                        return Colors.LightYellow;
                    default:
                        return Color.Transparent;
                }
            }
        }

        /// <summary>
        /// This is a plain auto-property that raises no change notification; it is meant to be
        /// fixed by the constructor.
        /// </summary>
        public bool IsLoadMore { get; set; }

        private bool _isOptionsOpen;
        public bool IsOptionsOpen
        {
            get { return _isOptionsOpen; }
            set { SetProperty(ref _isOptionsOpen, value); }
        }

        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        #endregion

        public Command OpenOptionsCommand { get; }
        public Command NewTransactionCommand { get; }
        public Command DeleteScheduleCommand { get; }
        public Command OpenScheduleDetails { get; }

        /// <summary>
        /// The constructor is private so that rows come only from AsItem or AsLoadMore.
        /// </summary>
        private BindableRecurringSchedule(RecurringSchedule schedule, NewDelegate<RecurringSchedule> newDelegate, DeleteDelgate<RecurringSchedule> afterDeleteDelegate, OpenDelegate<RecurringSchedule> openScheduleDelegate, bool isLoadMore = false)
        {
            this.newDelegate = newDelegate;
            this.afterDeleteDelegate = afterDeleteDelegate;
            originSchedule = schedule;
            IsLoadMore = isLoadMore;
            this.openScheduleDelegate = openScheduleDelegate;

            // SetSchedule runs before the commands exist and does nothing when schedule is null,
            // leaving the placeholder's display fields at their defaults.
            SetSchedule();

            OpenOptionsCommand = new Command(() => HandleOpenOptions());
            NewTransactionCommand = new Command(() => HandleNewTransaction());
            DeleteScheduleCommand = new Command(() => HandleDeleteSchedule());
            OpenScheduleDetails = new Command(() => HandleOpenSchedule());

            // The placeholder row starts in the loading state so the list can show a spinner at
            // its end.
            if (isLoadMore)
            {
                IsLoading = true;
            }
        }

        public static BindableRecurringSchedule AsItem(RecurringSchedule schedule, NewDelegate<RecurringSchedule> newDelegate, DeleteDelgate<RecurringSchedule> deleteDelegate, OpenDelegate<RecurringSchedule> openScheduleDelegate)
        {
            return new BindableRecurringSchedule(schedule, newDelegate, deleteDelegate, openScheduleDelegate);
        }

        public static BindableRecurringSchedule AsLoadMore()
        {
            // With every argument null, the new-transaction and open commands on this row do
            // nothing.
            return new BindableRecurringSchedule(null, null, null, null, true);
        }

        private void SetSchedule()
        {
            if (originSchedule != null)
            {
                // An unnamed schedule (null or empty name) is shown by its ScheduleId instead.
                ScheduleName = !string.IsNullOrEmpty(originSchedule.ScheduleName) ? originSchedule.ScheduleName : originSchedule.ScheduleId;
                // The result is null only when both name parts are empty; if just one is set, the
                // concatenation keeps the space, e.g. a last name "Lee" alone gives " Lee".
                CustomerName = !(string.IsNullOrEmpty(originSchedule.BillFirstName) && string.IsNullOrEmpty(originSchedule.BillLastName)) ?
                                    originSchedule.BillFirstName + " " + originSchedule.BillLastName : null;
                TotalAmount = originSchedule.Amount;
                // A date left at its type's default value is shown as null rather than as a
                // formatted placeholder date.
                StartDate = originSchedule.StartDate != default ? originSchedule.StartDate.DateToString(DateFormat, originSchedule.CalendarCulture) : null;
                NextBillingDate = originSchedule.NextScheduledRunTime != default ? originSchedule.NextScheduledRunTime.ToString(DateFormat) : null;
                // The label joins the count and the enum name and adds a plural "s" for counts
                // above 1, e.g. count 2 with Week gives "Every 2 Weeks", and count 1 gives "Every
                // 1 Week".
                Frequency = "Every " + originSchedule.IntervalCount + " " + originSchedule.IntervalType;
                if (originSchedule.IntervalCount > 1)
                {
                    Frequency += "s";
                }
                IsScheduleActive = originSchedule.IsActive;
                Status = originSchedule.LastTransactionStatus;
            }
        }

        private void HandleOpenOptions()
        {
            IsOptionsOpen = !IsOptionsOpen;
        }

        private void HandleNewTransaction()
        {
            newDelegate?.Invoke(originSchedule);
        }

        /// <summary>
        /// This is async void because it runs from a Command; the deletion outcome goes back to the
        /// owner through afterDeleteDelegate, which is passed to the popup's view model.
        /// </summary>
        private async void HandleDeleteSchedule()
        {
            var vm = RecurringScheduleDeleteViewModel.Create(originSchedule.ScheduleId, afterDeleteDelegate);
            RecurringScheduleDeletePopup popupPage = new RecurringScheduleDeletePopup(vm);
            await NavPage.PushProviderModalAsync(popupPage, true);
        }

        private void HandleOpenSchedule()
        {
            openScheduleDelegate?.Invoke(originSchedule);
        }
    }
}
