/*
 * Base view model for a page that edits a payment method, either a credit card or an e-check,
 * chosen by a flag fixed at construction. The constructor stores the two services and the customer
 * id, sets starting account and card types from that flag, and creates the three commands. Each
 * bindable field has a private backing field and is written through RaiseAndUpdate. The back icon
 * pops the modal, and the account type command opens an options modal and awaits the choice. The
 * save command hands off to the abstract HandleSavePaymentMethod, which a subclass implements
 * along with IsNew.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Handlers;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public abstract partial class AbstractCUPaymentMethodViewModel : BaseViewModel
    {
        /// <summary>
        /// Protected so subclasses can reach the services, and assigned only in the constructor.
        /// </summary>
        protected ITransactionService transactionService;

        protected IPaymentMethodService paymentMethodService;

        /// <summary>
        /// Each subclass supplies this value, and nothing in this class reads it.
        /// </summary>
        public abstract bool IsNew { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string PageTitle
        {
            // The title follows IsCreditCard, which is set only in the constructor, so one
            // instance always shows the same title.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => IsCreditCard ? AppSharedResources.Localized_Payment_EdittingOrAdding_Page_CreditCard_Title : AppSharedResources.Localized_Payment_EdittingOrAdding_Page_Echeck_Title;
        }

        public bool IsCreditCard { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractCUPaymentMethodViewModel(ITransactionService transactionService, IPaymentMethodService paymentMethodService, string customerId, bool isCreditCard, CardType defaultCardType = CardType.Unknown)
        {
            this.transactionService = transactionService;
            this.paymentMethodService = paymentMethodService;

            CustomerID = customerId;
            IsCreditCard = isCreditCard;

            // Credit card mode keeps the caller's card type and starts the account type at
            // Checking. E-check mode resets the card type to Unknown and starts at Web, the first
            // entry the selector offers.
            if (IsCreditCard)
            {
                SelectedAccountType = AccountType.Checking;
                CardType = defaultCardType;
            }
            else
            {
                SelectedAccountType = AccountType.Web;
                CardType = CardType.Unknown;
            }

            // The commands are built last. Their properties return the fields with a
            // null-forgiving operator, so they depend on the constructor having run.
            _toggleDefaultPaymentMethodCommand = new Command(HandleToggleDefaultPaymentMethod);
            _accountTypeSelectorClickCommand = new Command(AccountType_SelectorClick_Handler);
            _saveCommad = new Command(SaveCommand_Handler);
        }

        public override string? LeftIcon => Images.ArrowLeft;

        public override EventHandler LeftIconClick => BackClick_Handler;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void BackClick_Handler(object? sender, EventArgs e) => await NavigationHelper.PopModal();

        public string CustomerID { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private bool _loading;
        /// <summary>
        /// Only a setter is declared here, and it hands the value and backing field to
        /// RaiseAndUpdate, like the other bindable fields below.
        /// </summary>
        public bool Loading { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _loading, value); }

        private bool _isDefaultPaymentMethod;
        public bool IsDefaultPaymentMethod { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _isDefaultPaymentMethod, value); }

        #region Common Fields
        private string? _paymentName;
        public string? PaymentName { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _paymentName, value); }

        private string? _cardholderName;
        public string? CardholderName { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _cardholderName, value); }
        #endregion

        #region Credit Card Fields
        private string? _cardNumber;
        public string? CardNumber { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _cardNumber, value); }

        private string? _cardNumberErrorText;
        public string? CardNumberErrorText { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _cardNumberErrorText, value); }

        public CardType CardType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private DateTime _expirationSelectedDate;
        public DateTime ExpirationSelectedDate { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _expirationSelectedDate, value); }

        private string? _expirationSelectedDateErrorText;
        public string? ExpirationSelectedDateErrorText { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _expirationSelectedDateErrorText, value); }

        /// <summary>
        /// Captured once in UTC when the instance is created, so it does not move forward while the
        /// page stays open.
        /// </summary>
        public DateTime ExpirationMinimumDate { [MethodImpl(MethodImplOptions.NoInlining)] get; } = DateTime.UtcNow;
        #endregion

        #region Echeck
        private string? _accountName;
        public string? AccountName { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _accountName, value); }

        private string? _accountNameErrorText;
        public string? AccountNameErrorText { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _accountNameErrorText, value); }

        /// <summary>
        /// A new dictionary is built on each read, from the same five account types the selector
        /// command offers, in the same order.
        /// </summary>
        public Dictionary<object, string> AccountTypeValues { [MethodImpl(MethodImplOptions.NoInlining)] get => EnumUtils.EnumToLocalDictionary(AccountType.Web, AccountType.CorporateChecking, AccountType.CorporateSavings, AccountType.Checking, AccountType.Savings); }

        private AccountType _selectedAccountType;
        public AccountType SelectedAccountType { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _selectedAccountType, value); }

        public string? SelectedAccountTypeLocalization
        {
            // Reads the backing field directly and returns the description string of the current
            // account type.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => EnumUtils.ToDescriptionString(_selectedAccountType);
        }

        private string? _routingNumber;
        public string? RoutingNumber { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _routingNumber, value); }

        private string? _routingNumberErrorText;
        public string? RoutingNumberErrorText { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _routingNumberErrorText, value); }

        private string? _accountNumber;
        public string? AccountNumber { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _accountNumber, value); }

        private string? _accountNumberErrorText;
        public string? AccountNumberErrorText { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _accountNumberErrorText, value); }
        #endregion

        #region Address
        private string? _street;
        public string? Street { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _street, value); }

        private string? _zip;
        public string? Zip { [MethodImpl(MethodImplOptions.NoInlining)] set => RaiseAndUpdate(ref _zip, value); }
        #endregion

        public Dictionary<string, Func<ValidControl>> ValidationState { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private Command? _toggleDefaultPaymentMethodCommand;
        public Command ToggleDefaultPaymentMethodCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _toggleDefaultPaymentMethodCommand!; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleToggleDefaultPaymentMethod() => IsDefaultPaymentMethod = !_isDefaultPaymentMethod;

        private Command? _accountTypeSelectorClickCommand;
        public Command AccountTypeSelectorClickCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _accountTypeSelectorClickCommand!; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void AccountType_SelectorClick_Handler()
        {
            // Each of the five account types is paired with its description string as the label
            // shown to the user.
            var slOptionsViewModel = new SLOptionsViewModel((new List<AccountType>()
            {
                AccountType.Web,
                AccountType.CorporateChecking,
                AccountType.CorporateSavings,
                AccountType.Checking,
                AccountType.Savings,
            }).Select(transactionType => new SelectionOption(transactionType, EnumUtils.ToDescriptionString(transactionType))).ToList());

            // The options view model goes to the modal under the data-binding context key, so the
            // modal page and this method share the same instance.
            await NavigationHelper.GoToModal(ViewName.SLOptionsView, new Dictionary<string, object>()
            {
                { Constants.NAVIGATIONPARAMETERS_DATABINDING_CONTEXT_KEY, slOptionsViewModel },
            });

            // Execution pauses here until the options view model reports a result.
            var selectedOptionValue = await slOptionsViewModel.WaitForSelectedOption();

            // A CancellationSelection result writes back the current value, so cancelling leaves
            // the account type unchanged. Any other result reads SelectedOption from the options
            // view model and casts its value to AccountType.
            SelectedAccountType = selectedOptionValue switch
            {
                CancellationSelection => _selectedAccountType,
                _ => (AccountType)slOptionsViewModel.SelectedOption.Value
            };
        }

        private Command? _saveCommad;
        public Command SaveCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _saveCommad!; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void SaveCommand_Handler()
        {
            // The handler is async void, so the command call returns to its caller at the first
            // await that does not complete at once.
            await HandleSavePaymentMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract Task HandleSavePaymentMethod();
    }
}
