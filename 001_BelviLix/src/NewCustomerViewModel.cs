/*
 * Drives the new customer screen in either its customer form or its recurring schedule form. Save
 * builds a Customer from the trimmed fields and creates it on a background task. If a card number
 * was entered, it then tokenizes the card and creates the customer's payment method. In the
 * recurring form it finally creates the schedule. Once the customer exists the page closes. The
 * success popup appears only when every step that applied succeeded. While a save runs, Saving
 * disables SaveCommand, and each failure is reported in an alert titled with Title.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Creates a customer, then its card as the default payment method when one is entered, then
    /// a recurring schedule when the screen is in its recurring schedule form.
    /// </summary>
    public class NewCustomerViewModel : BaseViewModel
    {
        readonly ICustomerService customerService;
        readonly ITransactionService transactionService;
        readonly IPaymentMethodService paymentMethodService;
        readonly IRecurringSheduleService recurringSheduleService;
        bool _saving;
        /// <summary>
        /// Month is the initial interval; with IntervalCount "1", the default schedule repeats once
        /// a month.
        /// </summary>
        IntervalType _intervalType = IntervalType.Month;

        /// <summary>
        /// isRecurringSchedule fixes the form for the instance's lifetime, because it sets the
        /// read-only IsRecurringSchedule that Title and Save read.
        /// </summary>
        public NewCustomerViewModel(IPrincipalService principalService, ICustomerService customerService, ITransactionService transactionService,
            IPaymentMethodService paymentMethodService, IRecurringSheduleService recurringSheduleService, AutoMapper.IMapper mapper, ISettingService settingService,
            bool isRecurringSchedule = false)
        {
            this.customerService = customerService;
            this.transactionService = transactionService;
            this.paymentMethodService = paymentMethodService;
            this.recurringSheduleService = recurringSheduleService;
            IsRecurringSchedule = isRecurringSchedule;
            // CanExecute reads Saving, so the command is disabled while a save runs; the Saving
            // setter calls ChangeCanExecute so bound buttons refresh.
            SaveCommand = new Command(async () => await Save(), () => !Saving);
        }

        public bool IsRecurringSchedule { get; }

        /// <summary>
        /// Also serves as the title of every error alert Save and its steps show.
        /// </summary>
        public string Title => IsRecurringSchedule ? "New Recurring Schedule" : "New Customer";

        #region Customer

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Company { get; set; }
        public string CustomerNumber { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }

        #endregion

        #region Card

        public string CardNumber { get; set; }
        /// <summary>
        /// MMyy, e.g. 1229.
        /// </summary>
        public string CardExpiration { get; set; }
        public string CardholderName { get; set; }

        /// <summary>
        /// A card number that is only whitespace counts as no card, for both the payment step and
        /// the recurring check.
        /// </summary>
        bool HasCard => !string.IsNullOrWhiteSpace(CardNumber);

        #endregion

        #region Schedule

        public string ScheduleName { get; set; }
        public string ScheduleAmount { get; set; }
        public IList<IntervalType> IntervalTypes { get; } = new[] { IntervalType.Day, IntervalType.Week, IntervalType.Month, IntervalType.Year };
        public IntervalType IntervalType { get => _intervalType; set => SetProperty(ref _intervalType, value); }
        /// <summary>
        /// Kept as text; SaveSchedule parses it with int.TryParse, so text that doesn't parse
        /// becomes a count of 0.
        /// </summary>
        public string IntervalCount { get; set; } = "1";
        /// <summary>
        /// Tomorrow, taken from DateTime.Today when the view model is constructed.
        /// </summary>
        public DateTime StartDate { get; set; } = DateTime.Today.AddDays(1);

        #endregion

        public bool Saving
        {
            get => _saving;
            set
            {
                // ChangeCanExecute runs only when SetProperty reports a change.
                if (SetProperty(ref _saving, value))
                    SaveCommand.ChangeCanExecute();
            }
        }

        public Command SaveCommand { get; }

        #region The form view (NewCustomerContentView)

        /// <summary>
        /// What the form's controls bind to: this screen's fields.
        /// </summary>
        public NewCustomerViewModel ActionState => this;

        /// <summary>
        /// Commands of the form's controls by control name.
        /// </summary>
        public Dictionary<string, System.Windows.Input.ICommand> ControlsCommends { get; } = new Dictionary<string, System.Windows.Input.ICommand>();

        public NewCustomerViewModel ViewState => this;

        /// <summary>
        /// The form's notices (its tooltips) are to be hidden; the view model keeps none.
        /// </summary>
        public void HideAllNotification() { }

        #endregion

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => Cancel_Handler;
        public override EventHandler LeftTextClick => Cancel_Handler;

        /// <summary>
        /// Closes with a null state, unlike a completed save, which passes
        /// StateAfterCreatedCustomer(true).
        /// </summary>
        async void Cancel_Handler(object sender, EventArgs e) => await NavPage.PopProviderAsync(null);

        async Task Save()
        {
            // Checked before anything is created, so a recurring schedule without a card leaves no
            // customer behind.
            if (IsRecurringSchedule && !HasCard)
            {
                await DisplayAlert("Recurring schedule", "Please add a payment method to create recurring schedule", "Cancel");
                return;
            }

            try
            {
                // Set inside try so that finally resets it on every exit, including the early
                // return after a failed create.
                Saving = true;
                var customer = new Customer
                {
                    BillFirstName = Trimmed(FirstName),
                    BillLastName = Trimmed(LastName),
                    BillCompany = Trimmed(Company),
                    CustomerNumber = Trimmed(CustomerNumber),
                    Email = Trimmed(Email),
                    BillPhone = Trimmed(Phone),
                    BillStreet = Trimmed(Street),
                    BillCity = Trimmed(City),
                    BillState = Trimmed(State),
                    BillZip = Trimmed(Zip),
                };
                // A failure returned in the result, rather than thrown, shows its message and
                // returns, so nothing has been saved.
                var created = await Task.Run(async () => await customerService.CreateCustomerAsync(customer));
                if (!created.IsSuccess)
                {
                    await DisplayAlert(Title, created.ErrorMessage.Message, "Ok");
                    return;
                }
                // The new id goes onto the local customer because SavePaymentMethod and
                // SaveSchedule both read CustomerId from it.
                customer.CustomerId = created.Data.CustomerId;

                // The customer stays even when its card or schedule fails; the list shows it.
                var completed = (!HasCard || await SavePaymentMethod(customer)) && (!IsRecurringSchedule || await SaveSchedule(customer));
                // The && short-circuits: if the card step fails, no schedule is attempted. For
                // example, a recurring save whose tokenizing fails gives completed = false and no
                // schedule. The page still closes with StateAfterCreatedCustomer(true).
                await NavPage.PopProviderAsync(new StateAfterCreatedCustomer(true));
                // Each failed step has already shown its own alert, so only a full success shows
                // this popup.
                if (completed)
                    await DisplaySuccessfullResultPopup(IsRecurringSchedule ? "Recurring schedule created" : "Customer created");
            }
            catch (Exception e)
            {
                // Any exception, including one thrown after the customer was created, is logged
                // and shown as a generic alert, and the page stays open.
                LogError(e);
                await DisplayAlert(Title, "An error occurred. Please contact customer support", "Ok");
            }
            finally
            {
                Saving = false;
            }
        }

        /// <summary>
        /// The card is tokenized with a save transaction, and the token becomes the customer's
        /// default payment method.
        /// </summary>
        async Task<bool> SavePaymentMethod(Customer customer)
        {
            // An unreadable expiration stops before any transaction, and the false result also
            // skips the schedule step.
            if (!ExpirationDate.TryCreate(CardExpiration, out var expiration))
            {
                await DisplayAlert(Title, "Invalid expiration date", "Ok");
                return false;
            }

            var args = transactionService.CardNumberTransactionArgs;
            args.CardNumber = CardNumber.Trim();
            args.ExpirationDate = expiration.DateValue;
            // The card number is trimmed and the charge amount is set to 0 for the save
            // transaction, whose result carries the token.
            args.ChargeAmount = 0;
            var token = await Task.Run(() => transactionService.CreateSaveTransactionWithCardNumber(args));
            if (!token.IsSuccess)
            {
                await DisplayAlert(Title, token.ErrorMessage.Message, "Ok");
                return false;
            }

            // Street and Zip reuse the customer's billing fields; Exp takes expiration.Value,
            // while the transaction took expiration.DateValue.
            var paymentMethod = new PaymentMethod
            {
                Token = token.Data.Token,
                TokenType = TokenType.CC,
                Name = Trimmed(CardholderName),
                Exp = expiration.Value,
                Street = Trimmed(Street),
                Zip = Trimmed(Zip),
            };
            var result = await Task.Run(async () => await paymentMethodService.CreatePaymentMethod(paymentMethod, customer.CustomerId, true));
            if (!result.IsSuccess)
            {
                await DisplayAlert(Title, result.ErrorMessage.Message, "Ok");
                return false;
            }
            // The new payment method id is recorded on the local customer object.
            customer.DefaultPaymentMethodId = result.Data.PaymentMethodId;
            return true;
        }

        async Task<bool> SaveSchedule(Customer customer)
        {
            // The TryParse result is ignored, so unparsable text gives 0. With the invariant
            // culture, "12.50" parses as 12.5 whatever the device locale.
            double.TryParse(ScheduleAmount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var amount);
            // Uses the current culture; empty or non-numeric text leaves count at 0.
            int.TryParse(IntervalCount, out var count);
            // The schedule is created active, starting on StartDate.
            var schedule = new RecurringSchedule
            {
                CustomerId = customer.CustomerId,
                ScheduleName = Trimmed(ScheduleName),
                Amount = amount,
                IntervalType = IntervalType,
                IntervalCount = count,
                StartDate = StartDate,
                IsActive = true,
            };
            var result = await Task.Run(async () => await recurringSheduleService.CreateRecurringSchedule(schedule));
            if (!result.IsSuccess)
            {
                await DisplayAlert(Title, result.ErrorMessage.Message, "Ok");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blank input becomes null rather than an empty string: "  Ann " gives "Ann", and "   "
        /// gives null.
        /// </summary>
        static string Trimmed(string value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }
}
