using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public abstract partial class AbstractCURecurringScheduleViewModel
    {
        bool subscribedToMessanger;

        /// <summary>
        /// The editor's appearing, with the sender and arguments its screen gives; the first one
        /// subscribes it to the navigation messages it handles.
        /// </summary>
        public virtual void OnAppearing(object sender = null, EventArgs args = null)
        {
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (!subscribedToMessanger)
            {
                subscribedToMessanger = true;
                SubscribeToMessanger();
            }
            OnAppearing(null, null);
        }

        public virtual void SubscribeToMessanger()
        {
        }

        protected void OnPropertyChange([CallerMemberName] string propertyName = "") => OnPropertyChanged(propertyName);

        /// <summary>
        /// How long a saved schedule's toast stays before the editor refreshes.
        /// </summary>
        protected const int ToastTimeMilliSeconds = 2000;

        public bool IsPaymentMethodFRONTSuccessfullyLoaded { get; set; }

        #region The schedule as the editor's fields hold it
        protected IntervalType? _frequencyType
        {
            get => _selectedIntervalType?.InvariantType;
            set => SelectedIntervalType = value.HasValue ? new IntervalTypeItem(value.Value) : null;
        }

        protected RecurringScheduleEndType _untilType
        {
            get => _selectedEndType;
            set => SelectedEndType = value;
        }

        protected DateTime? _lastBillDate
        {
            get => IsSelectedEndTypeAEndDate ? _endDate : (DateTime?)null;
            set
            {
                if (value.HasValue)
                    EndDate = value.Value;
            }
        }

        protected int? OccurrenceCount => IsSelectedEndTypeANumberOfPayment ? NumberUtility.ParseNullableInt(_numberOfPayment) : null;

        protected int? _occurrenceCount
        {
            get => OccurrenceCount;
            set => NumberOfPayments = value?.ToString();
        }

        protected PaymentMethodInfo _paymentMethodInfo;

        protected PaymentMethodInfo PaymentMethodInfo => _paymentMethodInfo ?? new PaymentMethodInfo(_selectedPaymentMetod);
        #endregion

        /// <summary>
        /// Loads what the editor offers to pick from.
        /// </summary>
        protected virtual Task PopulateView() => LoadPaymentDescriptors();

        /// <summary>
        /// A modal screen over the editor closed: the editor is filled again.
        /// </summary>
        protected void OnPopModal() => OnAppearing(null, null);

        protected async Task HandleApiResponse(ServiceResult response, Func<Task> onSuccess)
        {
            if (response.IsSuccess)
                await onSuccess();
            else
                await DisplayError(GetErrorMessage(response), "Ok");
        }

        protected async Task HandleApiResponse<T>(ServiceResult<T> response, Func<T, Task> onSuccess)
        {
            if (response.IsSuccess)
                await onSuccess(response.Data);
            else
                await DisplayError(GetErrorMessage(response), "Ok");
        }

        /// <summary>
        /// The text as the screen shows it (the app has no translations).
        /// </summary>
        protected static string GetString(string text) => text;

        /// <summary>
        /// The statuses of a schedule that has run: started, or ended.
        /// </summary>
        static readonly BadgeStatus StartedStatus = BadgeStatus.Approved;
        static readonly BadgeStatus EndedStatus = BadgeStatus.Neutral;

        /// <summary>
        /// The schedule's amount as typed.
        /// </summary>
        public string Amount { get; set; }

        IntervalTypeItem SelectedIntervalTypeItem => _selectedIntervalType;

        string StartDateValidationName => nameof(RecurringScheduleDetails.StartDate);
        string EndDateValidationName => nameof(RecurringScheduleDetails.EndDate);
        string NumberOfPaymentValidationName => nameof(RecurringScheduleDetails.NumberOfPayments);

        /// <summary>
        /// What the editor holds, to validate: the amount, the start, and the end its end type asks for.
        /// </summary>
        RecurringScheduleDetails details => new RecurringScheduleDetails
        {
            Amount = Amount,
            StartDate = _startDate,
            EndDate = IsSelectedEndTypeAEndDate ? _endDate : (DateTime?)null,
            NumberOfPayments = IsSelectedEndTypeANumberOfPayment ? _numberOfPayment : null,
        };

        /// <summary>
        /// The customer's payment methods, to pick the schedule's from; its cards are kept on the customer.
        /// </summary>
        async Task LoadPaymentDescriptors()
        {
            var result = await paymentMethodService.GetPaymentMethodsForCustomer(new PaymentMethodOptions(new PaymentMethodFilter { CustomerId = customer.CustomerId }));
            if (!result.IsSuccess)
                return;

            var methods = (result.Data.PaymentMethods ?? Enumerable.Empty<PaymentMethod>()).ToList();
            customer.Cards = methods.Where(m => m.TokenType == TokenType.CC).ToList();
            CustomerPaymentMethods = methods.ToDictionary(m => m, m => m.TokenAlias ?? m.MaskedNumber);
        }

        /// <summary>
        /// False, with an alert, when the device has no connection.
        /// </summary>
        async Task<bool> CheckConnection()
        {
            if (DIContainer.Instance.Resolve<BelviLix.Mobile.Data.IInternetConnectivityService>().HasInternetConnection)
                return true;

            await DisplayAlert(GetString("No connection"), GetString("Please check your network connection."));
            return false;
        }
    }

    /// <summary>
    /// The schedule editor's total amount: the editor holds the amount and its error itself.
    /// </summary>
    public class CURecurringScheduleTotalViewModel : BaseViewModel
    {
    }

    /// <summary>
    /// A schedule's amount, start and end as the editor holds them, with their rules: an amount
    /// above zero, an end after the start, a whole number of payments above zero.
    /// </summary>
    public class RecurringScheduleDetails
    {
        public string Amount { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string NumberOfPayments { get; set; }

        public List<ValidationResult> GetValidationResults()
        {
            var results = new List<ValidationResult>();
            if (!double.TryParse(Amount, out var amount) || amount <= 0)
                results.Add(new ValidationResult("Enter an amount", new[] { nameof(Amount) }));
            if (EndDate.HasValue && EndDate.Value.Date <= StartDate.Date)
                results.Add(new ValidationResult("The end must come after the start", new[] { nameof(EndDate) }));
            if (NumberOfPayments != null && (!int.TryParse(NumberOfPayments, out var count) || count <= 0))
                results.Add(new ValidationResult("Enter the number of payments", new[] { nameof(NumberOfPayments) }));
            return results;
        }

        public ValidControl ValidationStateFor(string memberName)
        {
            var error = GetValidationResults().FirstOrDefault(r => r.MemberNames.Contains(memberName));
            return error == null ? ValidControl.Valid : ValidControl.Invalid(error.ErrorMessage);
        }
    }

    public partial class IntervalTypeItem
    {
        /// <summary>
        /// The interval as the schedule API numbers it (SharedResources.INTERVAL_TYPE).
        /// </summary>
        public int ValueSent => (int)InvariantType;

        public string ValidationName => nameof(IntervalType);

        public ValidControl ValidationStateFor(string name) => InvariantType == IntervalType.None ? ValidControl.Invalid("Choose an interval") : ValidControl.Valid;
    }

    public static class SharedResources
    {
        /// <summary>
        /// The intervals as the schedule API numbers them.
        /// </summary>
        public enum INTERVAL_TYPE
        {
            None = IntervalType.None,
            Day = IntervalType.Day,
            Week = IntervalType.Week,
            Month = IntervalType.Month,
            Year = IntervalType.Year
        }
    }

    public static class NumberUtility
    {
        public static int? ParseNullableInt(string text) => int.TryParse(text, out var value) ? value : (int?)null;

        public static int? ParseNullOrInt(string text) => ParseNullableInt(text);
    }

    public static class ScheduleDateExtensions
    {
        public static string ToDateTimeString(this DateTime date) => date.ToString("MM/dd/yyyy");

        /// <summary>
        /// Days from the date to a schedule's first eligible run: the next day.
        /// </summary>
        public static int GetNextEligibleDays(this DateTime date, int intervalType, bool isMonth) => 1;
    }

    /// <summary>
    /// A list to pick one text from; OnSelect gives the text picked.
    /// </summary>
    public class PopUpListPage : ContentPage
    {
        Action<string> onSelect;

        public PopUpListPage(string title, List<string> items)
        {
            Title = title;
            var list = new ListView { ItemsSource = items };
            list.ItemSelected += (sender, e) => onSelect?.Invoke(e.SelectedItem as string);
            Content = list;
        }

        public void OnSelect(Action<string> onSelect) => this.onSelect = onSelect;
    }

    public static partial class Constants
    {
        /// <summary>
        /// The navigation parameters that name a customer's schedule and the revision it was read at.
        /// </summary>
        public const string RECURRING_SCHEDULE_CUST_NUM_KEY = "RecurringScheduleCustNum";
        public const string RECURRING_SCHEDULE_NUM_KEY = "RecurringScheduleNum";
        public const string TRANSACTION_REVISION_KEY = "Revision";
    }

    /// <summary>
    /// The schedule the edit screen opens and the revision it was read at.
    /// </summary>
    public class RecurringScheduleNavigationParameters
    {
        public string RecurringScheduleNum { get; set; }

        public int Revision { get; set; }
    }

    public partial interface IDataLoadMediator
    {
        /// <summary>
        /// The page alerts are shown on.
        /// </summary>
        Page PageService => Application.Current.MainPage;

        Task GoBackAsync() => DIContainer.Instance.Resolve<INavigationPage>().PopProviderAsync();

        Task NavigateToAsync(Page page) => DIContainer.Instance.Resolve<INavigationPage>().PushProviderAsync(page);

        Task HandleErrorAsync(Exception exception, string message) => PageService.DisplayAlert("Error", message ?? exception.Message, "OK");
    }
}
