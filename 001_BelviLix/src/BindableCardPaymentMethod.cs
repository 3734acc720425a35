/*
 * View model for a single card payment method in a selectable list, with edit fields bound to the
 * UI, per-property validation, and save and delete calls to the backend. The constructor copies
 * the given payment method into the bindable fields and then subscribes to its own
 * PropertyChanged. From then on, changes to IsOpen, CardNumber and LastSelectedExpirationDate
 * drive the arrow icon state and the recorded validation results. Saving a new card first gets a
 * token from the transaction service and then creates the payment method; an existing card is
 * updated by editing originPaymentMethod in place. Popup handling and default selection are passed
 * to the owner through the two delegates, and save failures reach the caller as exceptions.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using BelviLix.Modules.Home;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Represent a radio button group option
    /// </summary>
    public partial class BindableCardPaymentMethod : BaseViewModel, IBindablePaymentMethod
    {
        private readonly IPaymentMethodService paymentMethodService;

        private readonly ITransactionService transactionService;

        private readonly IPrincipalService principalService;

        private readonly Customer customer;

        /// <summary>
        /// Called when user clicks on <see cref="SetAsDefaultCommand"/>
        /// </summary>
        private readonly OnSetAsDefaultDelegate SetAsDefaultDelegate;

        private readonly ShowPopupDelegate showPopupDelegate;

        /// <summary>
        /// Latest validation result for each property name; IsPaymentMethodValid fails if any entry
        /// is false, and a property with no entry never blocks it.
        /// </summary>
        private Dictionary<string, bool> PaymentMethodValidationStates;

        private bool _isNew;
        private bool _isPopupOpen;
        private IconState _iconState;
        private bool _isOpen;
        private bool _saving;
        private string _paymentName;
        private string _cardholderName;
        private string _maskedCardNumber;
        private string _cardNumber;
        private CardType _cardType;
        private string _address;
        private string _postcode;
        private string _cardNumberError;
        private string _expDateError;
        private bool _setAsDefault;
        private DateTime _preselectedExpirationDate;

        /// <summary>
        /// Backing field of the private LastSelectedExpirationDate; its change notification is what
        /// triggers the expiration validation in the property-changed handler.
        /// </summary>
        private DateTime? lastSelectedExpirationDate;
        private string formattedExpirationDate;
        /// <summary>
        /// The reference month for expiration checks; it is set to UtcNow on the first check and
        /// reused by every later check.
        /// </summary>
        private DateTime? currentMonthYear;
        private CKExpDatePickerMonthYearChanged _datePickerChanged;

        private Command _showHideCommand;
        private Command _setAsDefaultCommand;
        private Command _ellipsesIconCommand;

        #region Constructor

        public BindableCardPaymentMethod(
            IPaymentMethodService paymentMethodService,
            ITransactionService transactionService,
            IPrincipalService principalService,
            Customer customer,
            PaymentMethod paymentMethod,
            OnSetAsDefaultDelegate setAsDefaultDelegate,
            ShowPopupDelegate showPopupDelegate,
            bool isNew = false)
        {
            this.paymentMethodService = paymentMethodService;
            this.transactionService = transactionService;
            this.principalService = principalService;
            this.customer = customer;
            this.SetAsDefaultDelegate = setAsDefaultDelegate;
            this.showPopupDelegate = showPopupDelegate;

            // Assigned here because the property is get-only; the command opens the month/year
            // picker.
            OpenDatePickerCommand = new Command(() => OpenDatePicker());

            PaymentMethodValidationStates = new Dictionary<string, bool>();

            MinimumDate = DateTime.Now;

            // New items start with an expiration in the current month, so the field is never blank
            // before the user picks a date.
            SelectExpirationDate(MinimumDate);

            // Runs before the PropertyChanged subscription below, so copying the origin fields
            // does not trigger validation or icon changes.
            SetOriginPaymentMethod(paymentMethod);

            PropertyChanged += BindablePaymentMethod_PropertyChanged;
            IconState = IconState.CollapsedAndNotSet;

            IsNew = isNew;
            IsCheck = false;

            // A new item's origin is replaced by an empty credit-card method, even if a
            // paymentMethod was passed in; fields already copied from that argument stay in the
            // UI.
            if (IsNew)
            {
                originPaymentMethod = new PaymentMethod();
                originPaymentMethod.TokenType = TokenType.CC;
            }

            // Adds DateChanged to the delegate exposed to the picker control, so a month/year
            // choice there flows into SelectExpirationDate.
            DatePickerChanged += DateChanged;
            // Must come after the subscription above, because it works by raising PropertyChanged
            // for the handler to catch.
            InitValidation();
        }

        #endregion Constructor

        #region Binding Fields

        public bool IsNew
        {
            get { return _isNew; }
            // IsCardVisible is derived from IsNew, so its change is raised by hand here.
            set { SetProperty(ref _isNew, value); RaisePropertyChanged("IsCardVisible"); }
        }

        /// <summary>
        /// Not used yet
        /// </summary>
        public bool IsCheck { get; }

        /// <summary>
        /// Determines whether backend popup is open or not
        /// </summary>
        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
            set { SetProperty(ref _isPopupOpen, value); }
        }

        /// <summary>
        /// Minimum selectable expiration date
        /// </summary>
        public DateTime? MinimumDate { get; }

        /// <summary>
        /// Determines Arrow Icon states
        /// </summary>
        public IconState IconState
        {
            get { return _iconState; }
            set { SetProperty(ref _iconState, value); }
        }

        /// <summary>
        /// If <see langword="true"/> the payment method details are expanded
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set { SetProperty(ref _isOpen, value); }
        }

        public bool Saving
        {
            get { return _saving; }
            set { SetProperty(ref _saving, value); }
        }

        public string PaymentName
        {
            get { return _paymentName; }
            set
            {
                // The dependent names are raised only when SetProperty reports an actual change.
                if (SetProperty(ref _paymentName, value))
                {
                    RaisePropertyChanged("HasPaymentName");
                    RaisePropertyChanged("PaymentNameDisplay");
                }
            }
        }

        public string PaymentNameDisplay
        {
            // New items show a fixed label (with a trailing space) in place of the user-entered
            // name.
            get { return IsNew ? "NEW PAYMENT " : PaymentName; }
        }

        public bool HasPaymentName
        {
            get
            {
                // New items always count as named, so the name row is shown even while PaymentName
                // is empty.
                if (IsNew)
                    return true;

                return string.IsNullOrEmpty(PaymentName) ? false : true;
            }
        }

        public string CardholderName
        {
            get { return _cardholderName; }
            set { SetProperty(ref _cardholderName, value); }
        }

        public string MaskedCardNumber
        {
            get { return _maskedCardNumber; }
            set { SetProperty(ref _maskedCardNumber, value); }
        }

        public string CardNumber
        {
            get { return _cardNumber; }
            set { SetProperty(ref _cardNumber, value); }
        }

        public CardType CardType
        {
            get { return _cardType; }
            set { SetProperty(ref _cardType, value); }
        }

        public bool IsCardVisible { get { return !IsNew; } }

        public string Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }

        public string Postcode
        {
            get { return _postcode; }
            set { SetProperty(ref _postcode, value); }
        }

        public string CardNumberError
        {
            get { return _cardNumberError; }
            set
            {
                // The visibility flag is derived from the error text, so it is re-raised on every
                // set, even when the text is unchanged.
                SetProperty(ref _cardNumberError, value);
                RaisePropertyChanged("CardNumberErrorVisible");
            }
        }

        public bool CardNumberErrorVisible
        {
            get { return string.IsNullOrEmpty(CardNumberError) ? false : true; }
        }

        public string ExpDateError
        {
            get { return _expDateError; }
            set
            {
                SetProperty(ref _expDateError, value);
                RaisePropertyChanged("ExpDateErrorVisible");
            }
        }

        public bool ExpDateErrorVisible
        {
            get { return string.IsNullOrEmpty(ExpDateError) ? false : true; }
        }

        public bool SetAsDefault
        {
            get { return _setAsDefault; }
            set { SetProperty(ref _setAsDefault, value); }
        }

        public DateTime PreselectedExpirationDate
        {
            get { return _preselectedExpirationDate; }
            set { SetProperty(ref _preselectedExpirationDate, value); }
        }

        DateTime? LastSelectedExpirationDate
        {
            get { return lastSelectedExpirationDate; }
            set { SetProperty(ref lastSelectedExpirationDate, value); }
        }
        public string FormattedExpirationDate { get { return formattedExpirationDate; } set { SetProperty(ref formattedExpirationDate, value); } }

        void SelectExpirationDate(DateTime? newDate)
        {
            LastSelectedExpirationDate = newDate;
            // Formats with the invariant culture as two-digit month, slash and two-digit year; a
            // null date gives an empty string.
            if (LastSelectedExpirationDate.HasValue)
                FormattedExpirationDate = LastSelectedExpirationDate.Value.ToString("MM/yy", System.Globalization.CultureInfo.InvariantCulture);
            else
                FormattedExpirationDate = string.Empty;
        }


        bool LastSelectedExpirationDateValid
        {
            get
            {
                // A null selection is invalid. For example, with reference month 5, month 5 or
                // later of the same year is valid, month 4 is not, and any later year is valid
                // whatever the month.
                if (LastSelectedExpirationDate.HasValue)
                {
                    if (!currentMonthYear.HasValue)
                        currentMonthYear = DateTime.UtcNow;

                    var selectedYear = LastSelectedExpirationDate.Value.Year;
                    var currentYear = currentMonthYear.Value.Year;
                    if (selectedYear > currentYear) return true;

                    if (selectedYear == currentYear)
                        if (LastSelectedExpirationDate.Value.Month >= currentMonthYear.Value.Month)
                            return true;
                }
                return false;
            }
        }

        public CKExpDatePickerMonthYearChanged DatePickerChanged { get { return _datePickerChanged; } set { SetProperty(ref _datePickerChanged, value); } }

        public void DateChanged(int month, int year)
        {
            // Always uses the first day of the month; a month outside 1 to 12 makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            SelectExpirationDate(new DateTime(year, month, 1));
        }

        public PaymentMethod originPaymentMethod { get; private set; }

        public Command ShowHideCommand => _showHideCommand ?? (_showHideCommand = new Command(() => HandleShowHide()));

        public Command SetAsDefaultCommand => _setAsDefaultCommand ?? (_setAsDefaultCommand = new Command(() => HandleSetAsDefault()));

        public Command EllipsesIconCommand => _ellipsesIconCommand ?? (_ellipsesIconCommand = new Command(() => HandleEllipsesIcon()));

        public Command OpenDatePickerCommand { get; }
        #endregion Binding Fields

        #region Command Methods

        //Ellispses icon
        private void HandleEllipsesIcon()
        {
            // Toggles the flag and passes this item to the owner's popup delegate.
            IsPopupOpen = !IsPopupOpen;
            showPopupDelegate?.Invoke(this);
        }

        private void HandleSetAsDefault()
        {
            // After the owner applies the default choice, passing null to the popup delegate
            // closes the popup.
            SetAsDefaultDelegate?.Invoke(this);
            showPopupDelegate?.Invoke(null);
        }

        #region Payment Method Requests

        private async Task CreateNewCreditCard()
        {
            // Saving stays true for the whole operation, and the finally block clears it on
            // success and on failure alike.
            Saving = true;
            try
            {
                // The card is tokenized first; the payment method is created from the returned
                // token, not from the raw card number.
                var result = await GetTokenForNewCard();
                if (result.IsSuccess)
                {
                    var paymentMethodForUpdate = new PaymentMethod()
                    {
                        Token = result.Transaction.Token,
                        Name = !string.IsNullOrWhiteSpace(CardholderName) ? CardholderName.Trim() : null,
                        TokenAlias = !string.IsNullOrWhiteSpace(PaymentName) ? PaymentName.Trim() : null,
                        Exp = new ExpirationDate(LastSelectedExpirationDate.GetValueOrDefault()).Value,
                        Street = !string.IsNullOrWhiteSpace(Address) ? Address.Trim() : null,
                        Zip = !string.IsNullOrWhiteSpace(Postcode) ? Postcode.Trim() : null,
                    };

                    paymentMethodForUpdate.TokenType = TokenType.CC;
                    var response = await Task.Run<BelviLix.Domain.ServiceResult<BelviLix.Domain.CreatePaymentMethodResponse>>((() => paymentMethodService.CreatePaymentMethod(
                        paymentMethodForUpdate, this.customer.CustomerId, SetAsDefault)));

                    // A result code of "E" in the response data is turned into a
                    // PaymentMethodException that carries that data.
                    if (response?.Data?.Result == "E")
                        throw new PaymentMethodException(response.Data);
                }
                else
                {
                    // Uses the service's message if it has one, otherwise a generic support
                    // message, and shows it before throwing.
                    var error = !string.IsNullOrEmpty(result.ErrorMessage) ? result.ErrorMessage : "An error occurred. Please contact customer support";
                    await DisplayError(error, "Ok");
                    // The throw makes the awaiting caller see the failure after the error has
                    // already been shown to the user.
                    throw new Exception();
                }
            }
            finally
            {
                Saving = false;
            }
        }

        private async Task UpdateCreditCardChanges()
        {
            Saving = true;
            try
            {
                // This is the same object as originPaymentMethod, not a copy, so the edited values
                // stay on it whatever the service returns.
                var paymentMethodForUpdate = originPaymentMethod;

                paymentMethodForUpdate.TokenAlias = !string.IsNullOrWhiteSpace(PaymentName) ? PaymentName.Trim() : null;

                paymentMethodForUpdate.Name = !string.IsNullOrWhiteSpace(CardholderName) ? CardholderName.Trim() : null;
                paymentMethodForUpdate.Exp = new ExpirationDate(LastSelectedExpirationDate.GetValueOrDefault()).Value;
                paymentMethodForUpdate.Street = !string.IsNullOrWhiteSpace(Address) ? Address.Trim() : null;
                paymentMethodForUpdate.Zip = !string.IsNullOrWhiteSpace(Postcode) ? Postcode.Trim() : null;

                // The SetAsDefault flag is sent along with the update itself.
                var response = await Task.Run(() => paymentMethodService.UpdatePaymentMethod(paymentMethodForUpdate, SetAsDefault));

                if (response?.Data?.Result == "E")
                    throw new PaymentMethodException(response.Data);
            }
            finally
            {
                Saving = false;
            }
        }

        #endregion Payment Method Requests

        private void HandleShowHide()
        {
            // Closes any open popup before toggling; the IsOpen change then updates IconState
            // through the property-changed handler.
            showPopupDelegate.Invoke(null);
            IsOpen = !IsOpen;
        }

        public void SetOriginPaymentMethod(PaymentMethod paymentMethod)
        {
            if (paymentMethod != null)
            {
                originPaymentMethod = paymentMethod;
                PaymentName = paymentMethod.TokenAlias;
                Address = paymentMethod.Street;
                Postcode = paymentMethod.Zip;

                // Only credit-card tokens fill cardholder name, masked number, expiration and card
                // type; other token types keep the current values of those fields.
                if (paymentMethod.TokenType == TokenType.CC)
                {
                    CardholderName = paymentMethod.Name;
                    MaskedCardNumber = paymentMethod.MaskedNumber.GetLastDigitCardNumber();

                    // If Exp does not parse, the earlier selection stays in place (the current
                    // month, when called from the constructor).
                    if (ExpirationDate.TryCreate(paymentMethod.Exp, out ExpirationDate newValue))
                    {
                        SelectExpirationDate(newValue.DateValue);
                        // Kept as the picker's fallback preselection for when no date has been
                        // selected.
                        PreselectedExpirationDate = newValue.DateValue;
                    }

                    CardType = paymentMethod.CardType;
                }
            }
        }

        #endregion Command Methods

        private void BindablePaymentMethod_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Keeps the arrow icon in step with expansion: expanded when open, collapsed
                // otherwise.
                case "IsOpen":
                    if (IsOpen)
                        IconState = IconState.Expanded;
                    else
                        IconState = IconState.CollapsedAndNotSet;
                    break;
                case "CardNumber":
                    // For existing cards the number is not validated: its error is cleared and its
                    // state removed so that it cannot block IsPaymentMethodValid.
                    if (IsNew == false)
                    {
                        CardNumberError = string.Empty;
                        RemovePaymentMethodValidationState(e.PropertyName);
                    }
                    else
                        SavePaymentMethodValidationState(e.PropertyName, Validate(e.PropertyName));
                    break;
                // nameof works on the private property, so this matches the name raised by its
                // setter and by InitValidation.
                case nameof(LastSelectedExpirationDate):
                    SavePaymentMethodValidationState(e.PropertyName, Validate(e.PropertyName));
                    break;
            }
        }

        private async Task<NewTransactionTransferModel> GetTokenForNewCard()
        {
            try
            {
                // The args object comes from the transaction service and is filled in place rather
                // than newly created.
                var args = transactionService.CardNumberTransactionArgs;
                args.CardNumber = CardNumber;
                args.ExpirationDate = LastSelectedExpirationDate.GetValueOrDefault();
                // A zero charge amount is sent with the card number and expiration date.
                args.ChargeAmount = 0;
               
                var transaction = await Task.Run(() => transactionService.CreateSaveTransactionWithCardNumber(args));
                // A null transaction or a failed one both map to Failure with the service message,
                // which may itself be null.
                return transaction?.IsSuccess == true
                    ? NewTransactionTransferModel.Success(transaction?.Data)
                    : NewTransactionTransferModel.Failure(transaction?.ErrorMessage?.Message);
            }
            catch (Exception)
            {
                return NewTransactionTransferModel.Failure("Save transaction is failed");

            }
        }

        /// <summary>
        /// Deletes <see cref="originPaymentMethod"/>
        /// </summary>
        public async Task DeletePaymentMethod()
        {
            // Does nothing when there is no origin or its id is null.
            if (originPaymentMethod != null && originPaymentMethod.PaymentMethodId != null)
            {
                try
                {
                    var result = await Task.Run(() => paymentMethodService.DeletePaymentMethod(originPaymentMethod.PaymentMethodId));
                    if (result.IsSuccess)
                    {
                        await DisplaySuccessfullResultPopup("Payment method is successfully deleted");

                    }
                    else
                    {
                        await DisplayError(result.ErrorMessage.Message, "Ok");
                    }
                }
                catch (Exception ex)
                {
                    var errorMessage = "An error occurred. Please contact customer support";
                    LogError(ex);
                    await DisplayError(errorMessage, "Ok");
                }
            }
        }

        public void ClosePopup()
        {
            showPopupDelegate?.Invoke(null);
        }

        private void SavePaymentMethodValidationState(string propertyName, bool newState)
        {
            // Recreates the dictionary if it is missing, so saving a state never fails on null.
            if (PaymentMethodValidationStates == null)
                PaymentMethodValidationStates = new Dictionary<string, bool>();

            // The indexer overwrites, so only the most recent result for each property is kept.
            PaymentMethodValidationStates[propertyName] = newState;
        }

        private void RemovePaymentMethodValidationState(string propertyName)
        {
            // Removing a name that has no entry does nothing.
            if (PaymentMethodValidationStates != null)
                if (PaymentMethodValidationStates.ContainsKey(propertyName))
                    PaymentMethodValidationStates.Remove(propertyName);
        }

        /// <summary>
        /// Besides returning the result, this sets the matching error text, which also updates its
        /// visibility flag.
        /// </summary>
        private bool Validate(string propertyName)
        {
            switch (propertyName)
            {

                case nameof(CardNumber):
                    var isCardNumberValid = CreditCard.ValidateCardNumber(CardNumber);
                    if (!isCardNumberValid)
                        CardNumberError = "Please enter valid card number";
                    else
                        CardNumberError = string.Empty;
                    return isCardNumberValid;
                case nameof(LastSelectedExpirationDate):
                    bool valid = LastSelectedExpirationDateValid;
                    if (!valid)
                        ExpDateError = "Please enter valid expiration date!";
                    else
                        ExpDateError = string.Empty;

                    return LastSelectedExpirationDateValid;
                // Any other property name counts as invalid.
                default:
                    return false;
            }
        }

        public bool IsPaymentMethodValid()
        {
            // A null or empty dictionary means valid, so only properties that have been validated
            // can make this false.
            var falseValidators = PaymentMethodValidationStates?.Where(e => !e.Value);
            if (falseValidators != null && falseValidators.Any())
                return false;
            return true;
        }

        /// <summary>
        /// Does not check IsPaymentMethodValid itself; failures come back as exceptions from the
        /// create or update path.
        /// </summary>
        public async Task SavePaymentMethod()
        {
            if (IsNew)
                await CreateNewCreditCard();
            else
                await UpdateCreditCardChanges();
        }

        public void OpenDatePicker()
        {
            CloseKeyboard();
            // Opens at the last selected month, or at the origin's preselected expiration when
            // none is selected.
            DateTime preselected = LastSelectedExpirationDate.HasValue ? LastSelectedExpirationDate.Value : PreselectedExpirationDate;
            // Passes DateChanged as the callback, so the picker's choice goes through
            // SelectExpirationDate and triggers expiration validation.
            MonthYearDatePickerPopup popup = new MonthYearDatePickerPopup(MinimumDate, preselected, this.DateChanged);
            NavPage.PushProviderModalAsync(popup);
        }

        void InitValidation()
        {
            // For new cards, raising these two names makes the handler record initial states and
            // error texts. Without this, an untouched new card would have no entries and
            // IsPaymentMethodValid would report true.
            if (IsNew)
            {
                RaisePropertyChanged("CardNumber");
                RaisePropertyChanged("LastSelectedExpirationDate");
            }
        }
    }
}
