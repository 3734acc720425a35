/*
 * Runs one payment from a form: collects the amount plus card, check or reference-number fields,
 * validates them, fills the service's args object and runs the matching service call on a worker
 * thread. Type decides the field layout through FieldVisibility. That layout drives the visible
 * and required flags and whether processing is enabled, and RaiseFormChanged re-raises all of them
 * when Type or a check flag changes. ProcessTransaction branches to the check, reference-number or
 * keyed-card call, and each ends in RunTransaction, which shows the success popup or the error
 * popup. A reader transaction instead subscribes to the card reader manager's MSR and EMV events,
 * detaches on the first event, and dispatches to the swipe or chip call. Closing the success popup
 * clears the form for the next payment.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The new-transaction form shared by NewManualTransactionView (keyed card or check) and
    /// NewCardReaderTransactionView (card reader): the amount, the card or check fields, the
    /// common fields and advanced options, and the processing of the transaction through
    /// ITransactionService. A processed transaction is shown through TransactionProcessedViewModel;
    /// a refused one through the error result popup. Subclasses choose the service call for each
    /// way a card is read (keyed, swipe, chip).
    /// </summary>
    public abstract class BaseNewTransactionViewModel : BaseViewModel, IKeyboardHandler, ICountryPickedReceiver, IFormCleaner
    {
        /// <summary>
        /// Supplies the args objects (check, reference-number and card-number) and performs every
        /// service call; RunTransaction invokes those calls inside Task.Run.
        /// </summary>
        protected readonly ITransactionService transactionService;
        protected readonly ILookupService lookupService;
        /// <summary>
        /// Read once, in LoadSettings, to decide whether checks are offered and whether the key
        /// allows them.
        /// </summary>
        protected readonly IPrincipalService principalService;
        /// <summary>
        /// Gives the user's default for sending the e-mail receipt; it is read once, after the
        /// first appearance.
        /// </summary>
        protected readonly ISettingService settingsService;
        protected readonly IDefaultNewTransactionScreenService defaultNewTransactionScreenService;
        protected readonly ICurrencyService currencyService;
        /// <summary>
        /// May be null; StartCardTransactionFlow then does nothing. Its MSR and EMV events are
        /// subscribed only while a reader transaction waits for card data.
        /// </summary>
        protected readonly ICardReaderManager cardReaderManager;

        /// <summary>
        /// Services and view models are assigned before any virtual Ctor_ hook runs, because the
        /// default Ctor_FormVisibilitySetup reads CardReadingViewModel and Type.
        /// </summary>
        protected BaseNewTransactionViewModel(TransactionProcessedViewModel processedViewModel,
                                              ChargeAmountViewModel chargeViewModel,
                                              AdvancedOptionsViewModel advancedOptionsViewModel,
                                              CameraCardCaptureViewModel cardReaderViewModel,
                                              CardReadingViewModel cardReadingViewModel,
                                              ICardReaderManager cardReaderManager,
                                              ILookupService lookupService,
                                              IPrincipalService principalService,
                                              ITransactionService transactionService,
                                              ISettingService settingsService,
                                              IDefaultNewTransactionScreenService defaultNewTransactionScreenService,
                                              ICurrencyService currencyService,
                                              IBaseTransactionArgs createArgs = null,
                                              TransactionProcessType processingType = TransactionProcessType.Charge,
                                              NewTransactionFormVisibilityType formVisibilityType = NewTransactionFormVisibilityType.None)
        {
            ProcessedViewModel = processedViewModel;
            ChargeAmountModel = chargeViewModel;
            AdvancedOptionsViewModel = advancedOptionsViewModel;
            CardReaderViewModel = cardReaderViewModel;
            CardReadingViewModel = cardReadingViewModel;
            this.cardReaderManager = cardReaderManager;
            this.lookupService = lookupService;
            this.principalService = principalService;
            this.transactionService = transactionService;
            this.settingsService = settingsService;
            this.defaultNewTransactionScreenService = defaultNewTransactionScreenService;
            this.currencyService = currencyService;

            // Both guards are off in this class; a subclass that turns one on makes construction
            // throw ArgumentException for a None visibility or null create args.
            if (Ctor_ValidateFormVisibilityArgument)
                Data.Guard.ThrowIfTrue<ArgumentException>(formVisibilityType == NewTransactionFormVisibilityType.None, "A form visibility other than None is required.");
            if (Ctor_ValidateCreateArgsArgument)
                Data.Guard.ThrowIfTrue<ArgumentException>(createArgs == null, "Create arguments are required.");

            // None is no usable type, so it falls back to Charge; e.g. processingType None gives
            // Type Charge and a Charge field layout. The field is written directly, so no change
            // notifications fire yet.
            _type = processingType == TransactionProcessType.None ? TransactionProcessType.Charge : processingType;
            // Must exist before visibility set-up and prefill, since the visibility getters and
            // ProcessTransactionEnabled read it on every property change.
            FieldVisibility = new NewTransactionFieldsVisibilityViewModel(_type);
            Ctor_FormVisibilitySetup(formVisibilityType);
            // Prefill runs after type and layout are set, so the setters it triggers evaluate
            // enablement against the right layout; ProcessTransactionCommand is still null at this
            // point.
            Ctor_Prefill(createArgs);

            // The can-execute delegate is re-read each time RefreshProcessTransactionEnabled calls
            // ChangeCanExecute.
            ProcessTransactionCommand = new Command(async () => await ProcessTransaction(), () => ProcessTransactionEnabled);
            SelecetCreditCardCommand = new Command(() => IsCheck = false);
            // Check can be picked only while IsCheckEnabled, which LoadSettings sets from the
            // merchant; otherwise the tap is ignored.
            SelecetCheckCommand = new Command(() => { if (IsCheckEnabled) IsCheck = true; });
            ToggleAllowDuplicateCommand = new Command(() => ShouldAllowDuplicate = !ShouldAllowDuplicate);
            ToggleSendEmailReceiptCommand = new Command(() => ShouldSendEmailReceipt = !ShouldSendEmailReceipt);
            OpenAdvancedOptionsCommand = new Command(async () => await NavPage.PushProviderAsync(PageResolver.Resolve(AdvancedOptionsViewModel)));
            // Flips between Checking and Savings; any other account type goes to Checking.
            OpenAccountTypeCommand = new Command(() => CurrentAccountType = CurrentAccountType == AccountType.Checking ? AccountType.Savings : AccountType.Checking);
            ShowClearAllPopupCommand = new Command(() => ClearAllPopupVisible = true);
            CloseCancelAllPopupCommand = new Command(() => ClearAllPopupVisible = false);
            // The fields are cleared first, then the confirmation popup closes.
            EraseFormCommand = new Command(() => { CleanForm(); ClearAllPopupVisible = false; });
            OpenManualFormCommand = new Command(() => FormVisibility = NewTransactionFormVisibilityType.ManualFormOnly);
            StartCardTransactionFlowCommand = new Command(StartCardTransactionFlow);
            OpenExpirationDatePicker = new Command(() => OnExpirationDatePickerClick?.Invoke());
            CloseTooltipsCommand = new Command(() => IsTooltipMessageFrameVisible = false);
            OpenCountryPickerCommand = new Command(async () => await CountryPickerMediator.ShowPicker(this, ChosenCountry));

            // Every subscription made here is undone in OnManagedDispose. This one keeps the
            // process button current as the amount changes.
            ChargeAmountModel.PropertyChanged += ChargeAmountModel_PropertyChanged;
            if (CardReaderViewModel != null)
                CardReaderViewModel.SaveCardInfo += CardReaderViewModel_SaveCardInfo;
            if (CardReadingViewModel != null)
                CardReadingViewModel.OnStateChange += CardReadingViewModel_OnStateChange;
            // When the success popup is about to close, the form is wiped for the next
            // transaction.
            ProcessedViewModel.OnBeforeClosePopup += ProcessedViewModel_OnBeforeClosePopup;
        }

        #region Set-up

        public virtual bool SkipTokenClearOnEnterForeground => false;

        protected virtual bool Ctor_ValidateFormVisibilityArgument => false;

        protected virtual bool Ctor_ValidateCreateArgsArgument => false;

        /// <summary>
        /// A subclass returns false to skip LoadSettings when the page appears.
        /// </summary>
        internal virtual bool ShouldLoadSettings => true;

        /// <summary>
        /// None lets the screen choose: both forms while a reader is connected, else the keyed form.
        /// </summary>
        protected virtual void Ctor_FormVisibilitySetup(NewTransactionFormVisibilityType type)
        {
            // Type here is the value the constructor already set, so the reader check uses the
            // requested type. E.g. with a connected reader and a type the reader can process, both
            // forms show; with the reader disconnected, only the keyed form shows.
            if (type == NewTransactionFormVisibilityType.None)
                type = CardReadingViewModel != null && CardReadingViewModel.IsConnected && NewTransactionHelper.IsCardReaderProcesable(Type)
                    ? NewTransactionFormVisibilityType.BothManualAndCardReader
                    : NewTransactionFormVisibilityType.ManualFormOnly;
            Ctor_DefaultFormVisibilityFor(type);
        }

        protected void Ctor_DefaultFormVisibilityFor(NewTransactionFormVisibilityType type)
        {
            FormVisibility = type;
        }

        protected virtual void Ctor_Prefill(IBaseTransactionArgs args)
        {
            // No args leaves the form empty. A non-positive amount, an empty card number and a
            // default expiration date are skipped, so the form keeps its own values; the other
            // main fields are copied even when null.
            if (args == null) return;
            if (args.ChargeAmount > 0) ChargeAmountModel.AmountNumeric = args.ChargeAmount;
            if (args is ICardNumberTransactionArgs cardArgs && !string.IsNullOrEmpty(cardArgs.CardNumber)) CardNumber = cardArgs.CardNumber;
            if (args is ITransactionMainArgs mainArgs)
            {
                CardHolderName = mainArgs.CardholderName;
                Address = mainArgs.Address;
                ZipCode = mainArgs.PostalCode;
                ReceiptEmailAddress = mainArgs.EmailReceiptAddress;
                if (mainArgs.ExpirationDate != default) ExpirationDate = mainArgs.ExpirationDate;
            }
        }

        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.DefaultRed;
        public override EventHandler LeftTextClick => Handle_CancelClick;

        public override void OnAppearing()
        {
            base.OnAppearing();
            CardReadingViewModel?.OnAppearing();
            // settingsLoaded makes the load happen once per instance, on the first appearance, and
            // not each time the page shows again.
            if (ShouldLoadSettings && !settingsLoaded)
            {
                settingsLoaded = true;
                LoadSettings();
            }
        }

        private bool settingsLoaded;

        /// <summary>
        /// The user's setting to send the e-mail receipt by default; checks (ACH) are offered to a
        /// merchant that is not Canadian, and go through when the key has ACH enabled.
        /// </summary>
        private async void LoadSettings()
        {
            try
            {
                // A null principal takes the else branch, like a Canadian one, so checks are
                // disabled.
                var principal = await principalService.GetPrincipalAsync();
                if (principal != null && !principal.IsCanadian())
                {
                    IsCheckEnabled = true;
                    // With ACH not applied, Check can still be chosen, but the not-allowed form
                    // shows and ProcessTransaction returns without sending anything.
                    IsCheckApplied = principal.CurrentKey.ValidationInfo.ACHEnabled;
                }
                else
                {
                    IsCheckEnabled = false;
                }

                // A failed or empty response leaves ShouldSendEmailReceipt unchanged. An exception
                // from either call is logged and skips the rest of the load, because this async
                // void method has no caller to report to.
                var response = await settingsService.LoadUserSettings();
                if (response.IsSuccess && response.Data != null)
                    ShouldSendEmailReceipt = response.Data.SendReceiptByDefault;
            }
            catch (Exception e)
            {
                LogError(e);
            }
        }

        public override void OnManagedDispose()
        {
            // Detaches each handler the constructor attached, so the shared view models no longer
            // call into this instance.
            ChargeAmountModel.PropertyChanged -= ChargeAmountModel_PropertyChanged;
            if (CardReaderViewModel != null)
                CardReaderViewModel.SaveCardInfo -= CardReaderViewModel_SaveCardInfo;
            if (CardReadingViewModel != null)
                CardReadingViewModel.OnStateChange -= CardReadingViewModel_OnStateChange;
            ProcessedViewModel.OnBeforeClosePopup -= ProcessedViewModel_OnBeforeClosePopup;
            base.OnManagedDispose();
        }

        #endregion

        #region Shared view models

        protected TransactionProcessedViewModel ProcessedViewModel { get; }
        public ChargeAmountViewModel ChargeAmountModel { get; }
        public AdvancedOptionsViewModel AdvancedOptionsViewModel { get; }
        public CameraCardCaptureViewModel CardReaderViewModel { get; }
        protected CardReadingViewModel CardReadingViewModel { get; }
        protected NewTransactionFieldsVisibilityViewModel FieldVisibility { get; private set; }

        #endregion

        #region Type and forms

        private TransactionProcessType _type;
        public TransactionProcessType Type
        {
            get => _type;
            set
            {
                // None and an unchanged value are ignored. A new type rebuilds FieldVisibility and
                // turns Check off unless the new type is Charge; e.g. switching to Credit with
                // Check on sets IsCheck false. All dependent properties are raised after that.
                if (value == TransactionProcessType.None || !SetProperty(ref _type, value)) return;
                FieldVisibility = new NewTransactionFieldsVisibilityViewModel(value);
                if (IsCheck && !IsCheckApplicable) IsCheck = false;
                RaiseFormChanged();
            }
        }

        private NewTransactionFormVisibilityType _formVisibility;
        public NewTransactionFormVisibilityType FormVisibility
        {
            get => _formVisibility;
            set
            {
                // The three derived visibility flags are raised only on a real change.
                if (SetProperty(ref _formVisibility, value))
                {
                    RaisePropertyChanged(nameof(IsManualFormVisible));
                    RaisePropertyChanged(nameof(IsCardReaderFormVisible));
                    RaisePropertyChanged(nameof(OpenManualFormButtonVisible));
                }
            }
        }

        /// <summary>
        /// With both forms allowed the reader form shows first, and Manual Entry leads to the
        /// keyed form.
        /// </summary>
        public bool IsCardReaderFormVisible => FormVisibility == NewTransactionFormVisibilityType.CardReaderFormOnly || FormVisibility == NewTransactionFormVisibilityType.BothManualAndCardReader;
        public bool IsManualFormVisible => FormVisibility == NewTransactionFormVisibilityType.ManualFormOnly;
        public bool OpenManualFormButtonVisible => FormVisibility == NewTransactionFormVisibilityType.BothManualAndCardReader;

        public virtual bool IsEdit => true;

        /// <summary>
        /// Credit and GiftIssue are shown as money going out, titled Refund amount and with a minus
        /// sign.
        /// </summary>
        public string ChargeAmountTitle => Type == TransactionProcessType.Credit || Type == TransactionProcessType.GiftIssue ? "Refund amount" : "Charge amount";

        public bool ShowMinus => Type == TransactionProcessType.Credit || Type == TransactionProcessType.GiftIssue;

        public bool ChargeAmountVisible => FieldVisibility.ChargeAmountVisible;
        public bool CardNumberVisible => FieldVisibility.CardNumberVisible;
        public bool ReferenceNumberVisible => FieldVisibility.ReferenceNumberVisible;
        public bool CVVVisible => FieldVisibility.CVVVisible;
        public bool ExpDateVisible => FieldVisibility.ExpDateVisible;
        /// <summary>
        /// A reference-number-only layout hides the holder, address, zip and country fields, even
        /// when the layout itself would show them.
        /// </summary>
        public bool CardholderNameVisible => FieldVisibility.CardholderNameVisible && !FieldVisibility.ReferenceNumberOnly;
        public bool AddressVisible => FieldVisibility.AddressVisible && !FieldVisibility.ReferenceNumberOnly;
        public bool ZipCodeVisible => FieldVisibility.ZipCodeVisible && !FieldVisibility.ReferenceNumberOnly;
        public bool CountryVisible => FieldVisibility.CountryVisible && !FieldVisibility.ReferenceNumberOnly;
        public bool SendEmailReceiptVisible => FieldVisibility.SendEmailReceiptVisible;
        public bool AllowDuplicateVisible => FieldVisibility.AllowDuplicateVisible;
        public bool AdvancedOptionsLinkVisible => FieldVisibility.AdvancedOptionsLinkVisible;
        public bool IsCommonFieldsVisible => true;

        /// <summary>
        /// Required flags follow visibility: a visible card number, expiration date or reference
        /// number is required.
        /// </summary>
        public bool RequiredCardNumber => CardNumberVisible;
        public bool RequiredExpirationDate => ExpDateVisible;
        public bool RequiredReferenceNumber => ReferenceNumberVisible;
        public bool RequiredCardholderName => false;
        public bool RequiredAddress => false;
        public bool RequiredZipCode => false;
        public bool RequiredCountry => false;
        public bool IsAccountNameRequired => true;
        public bool IsAccountNummberRequired => true;

        /// <summary>
        /// A check pays a sale only; other types keep the card form.
        /// </summary>
        protected bool IsCheckApplicable => Type == TransactionProcessType.Charge;

        public virtual bool CardOrCheckSelectorVisible => IsCheckApplicable;

        private bool _isCheckEnabled = true;
        public bool IsCheckEnabled
        {
            get => _isCheckEnabled;
            set { if (SetProperty(ref _isCheckEnabled, value)) RaiseFormChanged(); }
        }

        private bool _isCheck;
        public bool IsCheck
        {
            get => _isCheck;
            set { if (SetProperty(ref _isCheck, value)) RaiseFormChanged(); }
        }

        private bool _isCheckApplied = true;
        public bool IsCheckApplied
        {
            get => _isCheckApplied;
            set { if (SetProperty(ref _isCheckApplied, value)) RaiseFormChanged(); }
        }

        public bool IsCheckEditable => true;
        /// <summary>
        /// With Check chosen, ACH applied shows the bank account fields; without it, the
        /// not-allowed form shows instead.
        /// </summary>
        public bool IsCheckFormVisible => IsCheck && IsCheckApplied;
        public bool IsCheckNotAllowedFormVisible => IsCheck && !IsCheckApplied;
        public bool CardNumberEditable => true;

        /// <summary>
        /// Each listed name depends on Type, FieldVisibility or the check flags, so one change
        /// raises them all, then re-evaluates enablement.
        /// </summary>
        private void RaiseFormChanged()
        {
            foreach (var name in new[] { nameof(Type), nameof(ChargeAmountTitle), nameof(ShowMinus), nameof(ChargeAmountVisible), nameof(CardNumberVisible),
                nameof(ReferenceNumberVisible), nameof(CVVVisible), nameof(ExpDateVisible), nameof(CardholderNameVisible), nameof(AddressVisible),
                nameof(ZipCodeVisible), nameof(CountryVisible), nameof(RequiredCardNumber), nameof(RequiredExpirationDate), nameof(RequiredReferenceNumber),
                nameof(CardOrCheckSelectorVisible), nameof(IsCheckFormVisible), nameof(IsCheckNotAllowedFormVisible), nameof(ProcessTransactionButtonText) })
                RaisePropertyChanged(name);
            RefreshProcessTransactionEnabled();
        }

        #endregion

        #region Fields

        private string _cardNumber;
        /// <summary>
        /// A new number clears the card error and may change whether processing is enabled.
        /// </summary>
        public string CardNumber { get => _cardNumber; set { if (SetProperty(ref _cardNumber, value)) { CardNumberError = null; RefreshProcessTransactionEnabled(); } } }

        private string _cvv;
        public string CVV { get => _cvv; set => SetProperty(ref _cvv, value); }

        private string _cardHolderName;
        public string CardHolderName { get => _cardHolderName; set => SetProperty(ref _cardHolderName, value); }

        private string _address;
        public string Address { get => _address; set => SetProperty(ref _address, value); }

        private string _zipCode;
        public string ZipCode { get => _zipCode; set => SetProperty(ref _zipCode, value); }

        private string _chosenCountry;
        public string ChosenCountry { get => _chosenCountry; set => SetProperty(ref _chosenCountry, value); }

        /// <summary>
        /// Called back by the country picker that OpenCountryPickerCommand opens with the current
        /// choice.
        /// </summary>
        public void ReceivedCountry(string countryName) => ChosenCountry = countryName;

        private string _referenceNumber;
        public string ReferenceNumber { get => _referenceNumber; set { if (SetProperty(ref _referenceNumber, value)) RefreshProcessTransactionEnabled(); } }

        private string _receiptEmailAddress;
        public string ReceiptEmailAddress { get => _receiptEmailAddress; set => SetProperty(ref _receiptEmailAddress, value); }

        private bool _shouldSendEmailReceipt;
        public bool ShouldSendEmailReceipt { get => _shouldSendEmailReceipt; set => SetProperty(ref _shouldSendEmailReceipt, value); }

        private bool _shouldAllowDuplicate;
        public bool ShouldAllowDuplicate { get => _shouldAllowDuplicate; set => SetProperty(ref _shouldAllowDuplicate, value); }

        private string _accountName;
        /// <summary>
        /// Each check field clears only its own error, and only when its value actually changes.
        /// </summary>
        public string AccountName { get => _accountName; set { if (SetProperty(ref _accountName, value)) AccountNameErrorText = null; } }

        private string _routingNumber;
        public string RoutingNumber { get => _routingNumber; set { if (SetProperty(ref _routingNumber, value)) RoutingNumberErrorText = null; } }

        private string _accountNumber;
        public string AccountNumber { get => _accountNumber; set { if (SetProperty(ref _accountNumber, value)) AccountNumberErrorText = null; } }

        private AccountType _currentAccountType = AccountType.Checking;
        public AccountType CurrentAccountType
        {
            get => _currentAccountType;
            set { if (SetProperty(ref _currentAccountType, value)) RaisePropertyChanged(nameof(CurrentAccountTypeDisplay)); }
        }

        public string CurrentAccountTypeDisplay => CurrentAccountType.ToString();

        private string _cardNumberError;
        public string CardNumberError { get => _cardNumberError; set => SetProperty(ref _cardNumberError, value); }

        private string _expDateError;
        public string ExpDateError { get => _expDateError; set => SetProperty(ref _expDateError, value); }

        private string _accountNameErrorText;
        public string AccountNameErrorText { get => _accountNameErrorText; set => SetProperty(ref _accountNameErrorText, value); }

        private string _routingNumberErrorText;
        public string RoutingNumberErrorText { get => _routingNumberErrorText; set => SetProperty(ref _routingNumberErrorText, value); }

        private string _accountNumberErrorText;
        public string AccountNumberErrorText { get => _accountNumberErrorText; set => SetProperty(ref _accountNumberErrorText, value); }

        private bool _clearAllPopupVisible;
        public bool ClearAllPopupVisible { get => _clearAllPopupVisible; set => SetProperty(ref _clearAllPopupVisible, value); }

        private bool _isTooltipMessageFrameVisible;
        public bool IsTooltipMessageFrameVisible { get => _isTooltipMessageFrameVisible; set => SetProperty(ref _isTooltipMessageFrameVisible, value); }

        public string TooltipMessageText { get; protected set; }

        public string PaymentMethodMessage => null;
        public bool PaymentMethodMessageVisible => false;

        #endregion

        #region Expiration date

        public event Action OnExpirationDatePickerClick;
        public event Action OnPreselectDateChanged;

        /// <summary>
        /// The first day of the current month, fixed when the form is created; an expiry in the
        /// current month still passes. E.g. a form created on day 17 of a month gets day 1 of that
        /// month. This is also where the picker starts when no date is set.
        /// </summary>
        public DateTime ExpirationMinimumDate { get; } = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        private DateTime? _expirationDate;
        public DateTime? ExpirationDate
        {
            get => _expirationDate;
            set
            {
                // Clearing the error, refreshing the formatted text and the picker preselection,
                // and re-checking enablement all happen only on a real change.
                if (SetProperty(ref _expirationDate, value))
                {
                    ExpDateError = null;
                    RaisePropertyChanged(nameof(FormattedExpirationDate));
                    RaisePropertyChanged(nameof(PreselectedExpirationDate));
                    OnPreselectDateChanged?.Invoke();
                    RefreshProcessTransactionEnabled();
                }
            }
        }

        public DateTime PreselectedExpirationDate => ExpirationDate ?? ExpirationMinimumDate;

        /// <summary>
        /// E.g. month 3 of a year ending in 27 formats as 03/27; null gives null.
        /// </summary>
        public string FormattedExpirationDate => ExpirationDate?.ToString("MM/yy", CultureInfo.InvariantCulture);

        public void ExpirationDateSelectedEvent(object sender, DateChangedEventArgs e) => ExpirationDate = e.NewDate;

        /// <summary>
        /// The day is always 1, matching ExpirationMinimumDate, so comparisons are by month; a
        /// month outside 1 to 12 makes DateTime throw.
        /// </summary>
        public void DateChanged(int month, int year) => ExpirationDate = new DateTime(year, month, 1);

        /// <summary>
        /// The date picker dialog (Android) reports which way focus moves on when it closes.
        /// </summary>
        public void OpenDatePicker(Action<DatePickerFocusDirection> onClosed)
        {
            // The callback is invoked at once with Click, and no dialog is opened here.
            onClosed?.Invoke(DatePickerFocusDirection.Click);
        }

        public Command OpenExpirationDatePicker { get; }

        #endregion

        #region Commands

        public Command ProcessTransactionCommand { get; }
        public Command SelecetCreditCardCommand { get; }
        public Command SelecetCheckCommand { get; }
        public Command ToggleAllowDuplicateCommand { get; }
        public Command ToggleSendEmailReceiptCommand { get; }
        public Command OpenAdvancedOptionsCommand { get; }
        public Command OpenAccountTypeCommand { get; }
        public Command ShowClearAllPopupCommand { get; }
        public Command CloseCancelAllPopupCommand { get; }
        public Command EraseFormCommand { get; }
        public Command OpenManualFormCommand { get; }
        public Command StartCardTransactionFlowCommand { get; }
        public Command CloseTooltipsCommand { get; }
        public Command OpenCountryPickerCommand { get; }

        #endregion

        #region Keyboard

        public bool KeyboardOpen { get; private set; }
        public bool ButtonContainerVisible => !KeyboardOpen;
        public bool ButtonContainerSmallVisible => KeyboardOpen;

        /// <summary>
        /// Only the open state is kept: while the keyboard is open, the small button container
        /// shows in place of the large one.
        /// </summary>
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            KeyboardOpen = keyboardOpen;
            RaisePropertyChanged(nameof(ButtonContainerVisible));
            RaisePropertyChanged(nameof(ButtonContainerSmallVisible));
        }

        #endregion

        #region Processing

        internal virtual string ProcessTransactionText => "Process";

        public string ProcessTransactionButtonText => IsCheck ? "Process Check" : ProcessTransactionText;

        private bool _processingTransaction;
        public bool ProcessingTransaction
        {
            get => _processingTransaction;
            set { if (SetProperty(ref _processingTransaction, value)) RefreshProcessTransactionEnabled(); }
        }

        /// <summary>
        /// The amount rule is HomeViewModel's: a type that needs an amount needs one above 0; a
        /// reference-number-only type needs the reference number.
        /// </summary>
        public bool ProcessTransactionEnabled
        {
            get
            {
                // A running transaction disables processing before any field is checked. E.g. a
                // type that needs an amount, with amount 0, is disabled; a reference-only layout
                // with a blank reference number is also disabled.
                if (ProcessingTransaction) return false;
                if (NewTransactionHelper.IsAmountRequiredFor(Type) && ChargeAmountModel.AmountNumeric <= 0) return false;
                if (FieldVisibility.ReferenceNumberOnly) return !string.IsNullOrWhiteSpace(ReferenceNumber);
                return true;
            }
        }

        /// <summary>
        /// ProcessTransactionCommand is null while the constructor prefills the form, hence the
        /// null-conditional call.
        /// </summary>
        private void RefreshProcessTransactionEnabled()
        {
            RaisePropertyChanged(nameof(ProcessTransactionEnabled));
            ProcessTransactionCommand?.ChangeCanExecute();
        }

        private void ChargeAmountModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only AmountNumeric affects enablement; other amount properties changing are ignored.
            if (e.PropertyName == nameof(ChargeAmountViewModel.AmountNumeric)) RefreshProcessTransactionEnabled();
        }

        /// <summary>
        /// Checks the keyed fields; each mistake is shown under its field and nothing is sent.
        /// </summary>
        protected virtual bool ValidateForm()
        {
            // Every rule is checked rather than stopping at the first failure, so all errors show
            // at once.
            var valid = true;
            if (IsCheck)
            {
                if (string.IsNullOrWhiteSpace(AccountName)) { AccountNameErrorText = NewTransaction_ValidationMessages.AccountName; valid = false; }
                // The routing number must be exactly nine digits; e.g. eight digits, or nine
                // characters with a letter, fails. The account number may be any non-blank length
                // of digits.
                if (string.IsNullOrWhiteSpace(RoutingNumber) || RoutingNumber.Length != 9 || !RoutingNumber.All(char.IsDigit)) { RoutingNumberErrorText = NewTransaction_ValidationMessages.RoutingNumber; valid = false; }
                if (string.IsNullOrWhiteSpace(AccountNumber) || !AccountNumber.All(char.IsDigit)) { AccountNumberErrorText = NewTransaction_ValidationMessages.AccountNumber; valid = false; }
                return valid;
            }
            // A gift card is no credit card: it needs a number, not a Luhn-valid one.
            var cardNumberValid = FieldVisibility.IsGiftTransaction ? !string.IsNullOrWhiteSpace(CardNumber) : CreditCard.ValidateCardNumber(CardNumber ?? string.Empty);
            // Card rules apply only to the fields the layout shows; e.g. a reference-only layout
            // skips both the card number and the expiry.
            if (CardNumberVisible && !cardNumberValid) { CardNumberError = NewTransaction_ValidationMessages.CardNumber; valid = false; }
            // An expiry before the first of the current month fails. Any expiry in the current
            // month passes, because both values fall on day 1.
            if (ExpDateVisible && (ExpirationDate == null || ExpirationDate.Value < ExpirationMinimumDate)) { ExpDateError = NewTransaction_ValidationMessages.ExpDate; valid = false; }
            return valid;
        }

        public async Task ProcessTransaction()
        {
            // The guards run in order: enablement, then a check without ACH returns silently, then
            // ValidateForm sets the field errors. Nothing is sent if any of them fails.
            if (!ProcessTransactionEnabled || (IsCheck && !IsCheckApplied) || !ValidateForm()) return;

            // Check is tested before the reference-only layout, and it always uses the
            // sale-with-check call.
            if (IsCheck)
            {
                // The service supplies the args object. FillArgs writes the amount and advanced
                // options, then the bank account fields are set.
                var checkArgs = transactionService.CheckTransactionArgs;
                FillArgs(checkArgs);
                checkArgs.AccountName = AccountName;
                checkArgs.RoutingNumber = RoutingNumber;
                checkArgs.AccountNumber = AccountNumber;
                checkArgs.AccountType = CurrentAccountType;
                await RunTransaction<Transaction>(() => transactionService.CreateSaleTransactionWithCheck(checkArgs), null);
            }
            else if (FieldVisibility.ReferenceNumberOnly)
            {
                var refArgs = transactionService.ReferenceNumberTransactionArgs;
                FillArgs(refArgs);
                refArgs.ReferenceNumber = ReferenceNumber;
                // Capture and Void have their own calls; every other reference-only type is sent
                // as a refund.
                switch (Type)
                {
                    case TransactionProcessType.Capture:
                        await RunTransaction<Transaction>(() => transactionService.CreateCaptureTransactionWithReferenceNumber(refArgs), null);
                        break;
                    case TransactionProcessType.Void:
                        await RunTransaction<Transaction>(() => transactionService.CreateVoidTransactionWithReferenceNumber(refArgs), null);
                        break;
                    default:
                        await RunTransaction<Transaction>(() => transactionService.CreateRefundTransactionWithReferenceNumber(refArgs), null);
                        break;
                }
            }
            else
            {
                // Keyed card: the args object comes from the overridable provider, then Type picks
                // the service call.
                await OnCreditCardTransactionMethodSelection(await ProvideCardNumberArgumentsForCollection());
            }
        }

        /// <summary>
        /// By default the service's own card-number args are used; a subclass can override this to
        /// prepare them asynchronously.
        /// </summary>
        protected virtual Task<ICardNumberTransactionArgs> ProvideCardNumberArgumentsForCollection()
            => Task.FromResult(transactionService.CardNumberTransactionArgs);

        /// <summary>
        /// The keyed card: each transaction type to its card-number service call.
        /// </summary>
        protected virtual async Task OnCreditCardTransactionMethodSelection(ICardNumberTransactionArgs args)
        {
            // Each type maps to one service call, and only GiftBalance reads back an amount for
            // the popup. Any other type throws ApplicationException before a call is made.
            switch (Type)
            {
                case TransactionProcessType.Charge:
                    await StartCardNumberFlow<Transaction, ICardNumberTransactionArgs>(args, transactionService.CreateSaleTransactionWithCardNumber, null); break;
                case TransactionProcessType.Credit:
                    await StartCardNumberFlow<Transaction, ICardNumberTransactionArgs>(args, transactionService.CreateCreditTransactionWithCardNumber, null); break;
                case TransactionProcessType.AuthOnly:
                    await StartCardNumberFlow<Transaction, ICardNumberTransactionArgs>(args, transactionService.AuthOnlyTransactionWithCardNumber, null); break;
                case TransactionProcessType.GiftRedeem:
                    await StartCardNumberFlow<Transaction, ICardNumberTransactionArgs>(args, transactionService.GiftRedeemTransactionWithCardNumber, null); break;
                case TransactionProcessType.GiftIssue:
                    await StartCardNumberFlow<Transaction, ICardNumberTransactionArgs>(args, transactionService.CreateGiftIssueTransactionWithCardNumber, null); break;
                case TransactionProcessType.GiftBalance:
                    // The balance is parsed with the invariant culture, e.g. "25.50" gives 25.5. A
                    // non-numeric balance throws inside RunTransaction's try and is shown as an
                    // error.
                    await StartCardNumberFlow<GiftBalanceTransaction, ICardNumberTransactionArgs>(args, transactionService.CreateGiftBalanceTransactionWithCardNumber,
                        t => new Amount(double.Parse(t.Balance, CultureInfo.InvariantCulture))); break;
                default:
                    throw new ApplicationException($"Unrecognized transaction {Type}");
            }
        }

        /// <summary>
        /// A swiped card: each transaction type to its stripe-data service call.
        /// </summary>
        protected virtual async Task OnMSRTransactionMethodSelection(ICardNumberTransactionArgs args, IMsrTransactionArgs msrArgs)
        {
            // Swiped cards have no GiftBalance case, so that type throws here.
            switch (Type)
            {
                case TransactionProcessType.Charge:
                    await StartCardNumberMSRFlow<Transaction, ICardNumberTransactionArgs>(args, msrArgs, transactionService.CreateSaleTransaction, null); break;
                case TransactionProcessType.Credit:
                    await StartCardNumberMSRFlow<Transaction, ICardNumberTransactionArgs>(args, msrArgs, transactionService.CreateCreditTransaction, null); break;
                case TransactionProcessType.AuthOnly:
                    await StartCardNumberMSRFlow<Transaction, ICardNumberTransactionArgs>(args, msrArgs, transactionService.AuthOnlyTransaction, null); break;
                case TransactionProcessType.GiftRedeem:
                    await StartCardNumberMSRFlow<Transaction, ICardNumberTransactionArgs>(args, msrArgs, transactionService.GiftRedeemTransaction, null); break;
                case TransactionProcessType.GiftIssue:
                    await StartCardNumberMSRFlow<Transaction, ICardNumberTransactionArgs>(args, msrArgs, transactionService.GiftIssueTransaction, null); break;
                default:
                    throw new ApplicationException($"Unrecognized transaction {Type}");
            }
        }

        /// <summary>
        /// A chip card: each transaction type to its EMV-data service call.
        /// </summary>
        protected virtual async Task OnEMVTransactionMethodSelection(ICardNumberTransactionArgs args, IEmvTransactionArgs emvArgs)
        {
            // The same mapping as for swiped cards, with chip data passed in place of stripe data.
            switch (Type)
            {
                case TransactionProcessType.Charge:
                    await StartCardNumberEMVFlow<Transaction, ICardNumberTransactionArgs>(args, emvArgs, transactionService.CreateSaleTransaction, null); break;
                case TransactionProcessType.Credit:
                    await StartCardNumberEMVFlow<Transaction, ICardNumberTransactionArgs>(args, emvArgs, transactionService.CreateCreditTransaction, null); break;
                case TransactionProcessType.AuthOnly:
                    await StartCardNumberEMVFlow<Transaction, ICardNumberTransactionArgs>(args, emvArgs, transactionService.AuthOnlyTransaction, null); break;
                case TransactionProcessType.GiftRedeem:
                    await StartCardNumberEMVFlow<Transaction, ICardNumberTransactionArgs>(args, emvArgs, transactionService.GiftRedeemTransaction, null); break;
                case TransactionProcessType.GiftIssue:
                    await StartCardNumberEMVFlow<Transaction, ICardNumberTransactionArgs>(args, emvArgs, transactionService.GiftIssueTransaction, null); break;
                default:
                    throw new ApplicationException($"Unrecognized transaction {Type}");
            }
        }

        /// <summary>
        /// FillArgs runs first, then the cleaned form card number is written, so the number sent is
        /// the form's, not one already in the args.
        /// </summary>
        protected async Task StartCardNumberFlow<T, TArgs>(TArgs args, Func<TArgs, ServiceResult<T>> serviceMethod, Func<T, Amount> amountProducer)
            where T : Transaction where TArgs : ICardNumberTransactionArgs
        {
            FillArgs(args);
            args.CardNumber = CreditCard.CleanFormattedCardNumber(CardNumber);
            await RunTransaction(() => serviceMethod(args), amountProducer);
        }

        /// <summary>
        /// Swipe and chip flows set no card number from the form; the card data goes to the service
        /// in the reader args.
        /// </summary>
        protected async Task StartCardNumberMSRFlow<T, TArgs>(TArgs args, IMsrTransactionArgs msrArgs, Func<TArgs, IMsrTransactionArgs, ServiceResult<T>> serviceMethod, Func<T, Amount> amountProducer)
            where T : Transaction where TArgs : ICardNumberTransactionArgs
        {
            FillArgs(args);
            await RunTransaction(() => serviceMethod(args, msrArgs), amountProducer);
        }

        protected async Task StartCardNumberEMVFlow<T, TArgs>(TArgs args, IEmvTransactionArgs emvArgs, Func<TArgs, IEmvTransactionArgs, ServiceResult<T>> serviceMethod, Func<T, Amount> amountProducer)
            where T : Transaction where TArgs : ICardNumberTransactionArgs
        {
            FillArgs(args);
            await RunTransaction(() => serviceMethod(args, emvArgs), amountProducer);
        }

        /// <summary>
        /// The amount, the keyed card fields, the common fields and the advanced options; a country
        /// picked on the form is the billing country.
        /// </summary>
        protected virtual void FillArgs(IBaseTransactionArgs args)
        {
            // The amount is always copied; the card and common fields only when the args implement
            // ITransactionMainArgs.
            args.ChargeAmount = ChargeAmountModel.AmountNumeric;
            if (args is ITransactionMainArgs main)
            {
                // A null expiration leaves whatever date the args already held.
                if (ExpirationDate.HasValue) main.ExpirationDate = ExpirationDate.Value;
                main.Cvv = CVV;
                main.CardholderName = CardHolderName;
                main.Address = Address;
                main.PostalCode = ZipCode;
                main.SendEmailReceipt = ShouldSendEmailReceipt;
                main.EmailReceiptAddress = ReceiptEmailAddress;
                main.AllowDuplicate = ShouldAllowDuplicate;
            }
            // Advanced options are written after the form fields, so a field that both set ends
            // with the advanced value.
            AdvancedOptionsViewModel?.Provide(args);
            // The country is written only when its field shows and a value was picked; otherwise
            // BillingCountry is left as it was.
            if (CountryVisible && !string.IsNullOrEmpty(ChosenCountry)) args.BillingCountry = ChosenCountry;
        }

        private async Task RunTransaction<T>(Func<ServiceResult<T>> serviceCall, Func<T, Amount> amountProducer) where T : Transaction
        {
            // Disables processing for the whole call, so a second tap cannot start another;
            // finally re-enables it even after an exception.
            ProcessingTransaction = true;
            try
            {
                // The synchronous service call runs on a worker thread, so the page stays
                // responsive while the gateway answers.
                var result = await Task.Run(serviceCall);
                var transaction = result.Data;
                // Success needs both IsSuccess and a returned transaction. The hooks then run in
                // order before the success popup, which gets the optional amount, e.g. a gift
                // balance.
                if (result.IsSuccess && transaction != null)
                {
                    await OnTransactionProcessed(transaction);
                    await OnBeforeShowTransactionProcessedPopup(transaction);
                    await ProcessedViewModel.Present(transaction, Type, amountProducer?.Invoke(transaction));
                }
                else
                {
                    // A subclass hook can take over the failure by returning true; otherwise the
                    // error popup shows, with the reference number when a transaction came back.
                    var message = FailureMessage(transaction, result);
                    if (!await OnTransactionProcessingFailure(transaction, message))
                        await DisplayErrorResultPopup(message, transaction?.ReferenceNumber);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the call, the hooks or the amount producer are logged and shown
                // with their message; the failure hook receives no transaction.
                LogError(e);
                if (!await OnTransactionProcessingFailure(null, e.Message))
                    await DisplayErrorResultPopup(e.Message);
            }
            finally
            {
                ProcessingTransaction = false;
            }
        }

        /// <summary>
        /// The gateway's status and error, e.g. "Declined: Card declined".
        /// </summary>
        private static string FailureMessage(Transaction transaction, ServiceResult result)
        {
            // Blank parts are dropped and equal ones merged; e.g. status "Error" and error "Error"
            // give just "Error". With neither, the service's error message is used, or a fixed
            // text.
            var parts = new[] { transaction?.Status, transaction?.Error }.Where(p => !string.IsNullOrWhiteSpace(p)).Distinct().ToArray();
            if (parts.Length > 0) return string.Join(": ", parts);
            return result.ErrorMessage?.Message ?? "Transaction failed";
        }

        protected virtual Task OnTransactionProcessed(Transaction transaction) => Task.CompletedTask;

        protected virtual Task OnBeforeShowTransactionProcessedPopup(object processedTransaction) => Task.CompletedTask;

        /// <summary>
        /// True when the failure was handled here and the error popup must not show.
        /// </summary>
        protected virtual Task<bool> OnTransactionProcessingFailure(object processedTransaction, string message) => Task.FromResult(false);

        private void ProcessedViewModel_OnBeforeClosePopup() => CleanForm();

        #endregion

        #region Card reader

        public FormattedString CardReaderMessage
        {
            get
            {
                // Rebuilt on each read from the connection state.
                // CardReadingViewModel_OnStateChange raises it through
                // Device.BeginInvokeOnMainThread so the binding updates on the UI thread.
                var text = CardReadingViewModel != null && CardReadingViewModel.IsConnected ? "Swipe, insert or tap the card" : "Connect a card reader";
                return new FormattedString { Spans = { new Span { Text = text } } };
            }
        }

        protected void CardReadingViewModel_OnStateChange(CardReadingState state)
        {
            Device.BeginInvokeOnMainThread(() => RaisePropertyChanged(nameof(CardReaderMessage)));
        }

        /// <summary>
        /// Starts a reader transaction for the amount; the reader's data comes back through the
        /// card reader manager's MSR and EMV events.
        /// </summary>
        private void StartCardTransactionFlow()
        {
            // Does nothing without a manager or a connected reader, or while the form cannot be
            // processed, e.g. when a required amount is 0.
            if (cardReaderManager == null || CardReadingViewModel == null || !CardReadingViewModel.IsConnected || !ProcessTransactionEnabled) return;
            // Removing before adding keeps exactly one subscription per handler when the flow is
            // started again.
            cardReaderManager.OnMsrData -= CardReaderManager_OnMsrData;
            cardReaderManager.OnEmvData -= CardReaderManager_OnEmvData;
            cardReaderManager.OnMsrData += CardReaderManager_OnMsrData;
            cardReaderManager.OnEmvData += CardReaderManager_OnEmvData;
            // The reader gets the type and amount; the card data arrives later through one of the
            // two events.
            cardReaderManager.StartTransaction(Type, ChargeAmountModel.AmountNumeric);
        }

        private void DetachReaderData()
        {
            cardReaderManager.OnMsrData -= CardReaderManager_OnMsrData;
            cardReaderManager.OnEmvData -= CardReaderManager_OnEmvData;
        }

        private async void CardReaderManager_OnMsrData(MsrCardReaderEventArgs e)
        {
            // Both handlers are detached first, so one reading starts one transaction; further
            // reader data is ignored until the flow is started again.
            DetachReaderData();
            await OnMSRTransactionMethodSelection(await ProvideCardNumberArgumentsForCollection(), e);
        }

        private async void CardReaderManager_OnEmvData(EmvCardReaderEventArgs e)
        {
            DetachReaderData();
            await OnEMVTransactionMethodSelection(await ProvideCardNumberArgumentsForCollection(), e);
        }

        private void CardReaderViewModel_SaveCardInfo(CardInformation info)
        {
            // A camera capture overwrites the number and CVV; the holder name and expiry change
            // only when captured, so typed values stay.
            CardNumber = info.CardNumber;
            CVV = info.CVV;
            if (!string.IsNullOrEmpty(info.CardholderName)) CardHolderName = info.CardholderName;
            if (info.ExpiryDate != null) ExpirationDate = info.ExpiryDate.DateValue;
        }

        #endregion

        /// <summary>
        /// Resets to empty strings rather than null, except the date and card errors. Check errors
        /// clear through their setters only when a value actually changes.
        /// </summary>
        public virtual void CleanForm()
        {
            ChargeAmountModel.CleanForm();
            AdvancedOptionsViewModel?.CleanForm();
            // Each assignment goes through its setter, so clearing the card number also clears its
            // error and refreshes enablement.
            CardNumber = CVV = CardHolderName = Address = ZipCode = ReferenceNumber = ReceiptEmailAddress = ChosenCountry = "";
            AccountName = RoutingNumber = AccountNumber = "";
            ExpirationDate = null;
            ShouldSendEmailReceipt = ShouldAllowDuplicate = false;
            CardNumberError = ExpDateError = null;
        }
    }
}
