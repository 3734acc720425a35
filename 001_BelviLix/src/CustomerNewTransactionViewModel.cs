/*
 * Loads the customer's stored payment methods the first time the page appears, keeps only card
 * tokens and preselects the customer's default card or else the first card. ProcessCommand checks
 * the card and amount, then builds token transaction args from the selected card, the customer and
 * the receipt settings. The lazily created details, billing, shipping and custom-field view models
 * then write their own parts into those args before the sale, auth-only or refund call runs on a
 * background thread. Those same instances back the advanced options page, so edits made there
 * reach the args.
 */
using System;
using System.Collections.Generic;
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
    /// Charges a customer with one of the customer's stored cards: sale, auth only or refund of an
    /// amount; on approval it returns to the customers list, which opens the customer's history.
    /// </summary>
    public class CustomerNewTransactionViewModel : BaseViewModel
    {
        /// <summary>
        /// These strings are both the picker's items and the values HandleProcess compares
        /// TransactionType against; any value other than AuthOnly or Refund is processed as a sale.
        /// </summary>
        public const string Sale = "Sale";
        public const string AuthOnly = "Auth Only";
        public const string Refund = "Refund";

        readonly IPaymentMethodService paymentMethodService;
        readonly ITransactionService transactionService;
        readonly IUserService userService;
        BillingViewModel billingViewModel;
        ShippingViewModel shippingViewModel;
        CustomFieldsViewModel customFieldsViewModel;
        TransactionDetailsViewModel transactionDetailsViewModel;
        PaymentMethod _selectedPaymentMethod;
        /// <summary>
        /// Starts as Sale, so a form whose type was never touched still charges as a sale.
        /// </summary>
        string _transactionType = Sale;
        string _amount;
        bool _shouldSendEmailReceipt;
        string _receiptEmailAddress;
        bool _isProcessing;
        bool _isLoading;
        bool _isSalesTaxAmountRequired;
        bool _isChargeAmountForVirtualTerminalRequired;

        public CustomerNewTransactionViewModel(IPaymentMethodService paymentMethodService, ITransactionService transactionService, IPrincipalService principalService,
            IUserService userService, ISettingService settingService, Customer customer, ISDKTransactionCallback callback = null)
        {
            this.paymentMethodService = paymentMethodService;
            this.transactionService = transactionService;
            this.userService = userService;
            Customer = customer;
            // The receipt address is prefilled from the customer's e-mail; a null customer leaves
            // it null.
            _receiptEmailAddress = customer?.Email;
            PaymentMethods = new ObservableCollectionFast<PaymentMethod>();
            // The can-execute check reads IsProcessing, and the IsProcessing setter re-queries it,
            // so a bound button is disabled while a charge is running and cannot submit twice.
            ProcessCommand = new Command(async () => await HandleProcess(), () => !IsProcessing);
            OpenAdvancedOptionsCommand = new Command(async () => await HandleOpenAdvancedOptions());
        }

        public Customer Customer { get; }

        /// <summary>
        /// Trim only strips the ends: with both names null, "Charge  " becomes "Charge".
        /// </summary>
        public string Title => $"Charge {Customer?.BillFirstName} {Customer?.BillLastName}".Trim();

        public ObservableCollectionFast<PaymentMethod> PaymentMethods { get; }

        /// <summary>
        /// The card form's expiration field asks for its picker (CustomerCardNewTransactionContentView).
        /// </summary>
        public event Action OnExpirationDatePickerClick;

        /// <summary>
        /// A new card's expiration, as picked in the month/year popup.
        /// </summary>
        public DateTime? NewCardExpirationDate { get; private set; }

        public void OpenDatePicker(Action<DatePickerFocusDirection> onOk)
        {
            // The popup starts at the stored expiration or at today; a pick stores day 1 of the
            // chosen month and year, and onOk is handed through unchanged.
            var popup = new MonthYearDatePickerPopup(DateTime.Today, NewCardExpirationDate ?? DateTime.Today,
                (month, year) => NewCardExpirationDate = new DateTime(year, month, 1), onOk);
            // The push is not awaited, so OpenDatePicker returns before the popup is shown.
            NavPage.PushProviderModalAsync(popup);
        }

        public PaymentMethod SelectedPaymentMethod { get => _selectedPaymentMethod; set => SetProperty(ref _selectedPaymentMethod, value); }

        public IList<string> TransactionTypes { get; } = new[] { Sale, AuthOnly, Refund };

        public string TransactionType { get => _transactionType; set => SetProperty(ref _transactionType, value); }

        public string Amount { get => _amount; set => SetProperty(ref _amount, value); }

        public bool ShouldSendEmailReceipt { get => _shouldSendEmailReceipt; set => SetProperty(ref _shouldSendEmailReceipt, value); }

        public string ReceiptEmailAddress { get => _receiptEmailAddress; set => SetProperty(ref _receiptEmailAddress, value); }

        public ChargeAmountViewModel SalesTaxAmount { get; } = new ChargeAmountViewModel { InfoMessageKey = nameof(Strings.TooltipMessage_MaxSalesTaxAmount) };

        public bool IsSalesTaxAmountRequired { get => _isSalesTaxAmountRequired; set => SetProperty(ref _isSalesTaxAmountRequired, value); }

        public bool IsChargeAmountForVirtualTerminalRequired { get => _isChargeAmountForVirtualTerminalRequired; set => SetProperty(ref _isChargeAmountForVirtualTerminalRequired, value); }

        public bool IsLoading { get => _isLoading; set => SetProperty(ref _isLoading, value); }

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                // The command is re-queried only when SetProperty reports an actual change.
                if (SetProperty(ref _isProcessing, value))
                    ProcessCommand.ChangeCanExecute();
            }
        }

        public Command ProcessCommand { get; }

        public Command OpenAdvancedOptionsCommand { get; }

        public CustomerAdvancedOptionViewModel CustomerAdvancedOptionViewModel { get; set; }

        /// <summary>
        /// Each sub-view model is created once on first use and then reused, so the advanced
        /// options page and the Prefil calls in CreateArgs work on the same instances.
        /// </summary>
        protected BillingViewModel GetBillingViewModel() => billingViewModel ??= new BillingViewModel(DIContainer.Instance.Resolve<ILookupService>());

        protected ShippingViewModel GetShippingViewModel() => shippingViewModel ??= new ShippingViewModel(DIContainer.Instance.Resolve<ILookupService>());

        protected CustomFieldsViewModel GetCustomFieldsViewModel() => customFieldsViewModel ??= new CustomFieldsViewModel();

        protected TransactionDetailsViewModel GetTransactionDetailsViewModel() => transactionDetailsViewModel ??= new TransactionDetailsViewModel();

        /// <summary>
        /// The advanced options edit this transaction's own billing, shipping and custom fields.
        /// </summary>
        protected virtual void ResloveAdvancedOptionViewModel()
        {
            // The shared instances are passed as DI parameters, so the resolved options view model
            // edits these rather than new ones.
            ResolveViewModel(out CustomerAdvancedOptionViewModel vm, null,
                GetTransactionDetailsViewModel().ToDIParameter(), GetBillingViewModel().ToDIParameter(),
                GetShippingViewModel().ToDIParameter(), GetCustomFieldsViewModel().ToDIParameter());
            CustomerAdvancedOptionViewModel = vm;
        }

        async Task HandleOpenAdvancedOptions()
        {
            // The options view model is resolved only once, so reopening the page keeps earlier
            // edits.
            if (CustomerAdvancedOptionViewModel == null)
                ResloveAdvancedOptionViewModel();
            await NavPage.PushProviderAsync(PageResolver.Resolve(CustomerAdvancedOptionViewModel));
        }

        /// <summary>
        /// The list is loaded only when it is empty; a customer with no cards therefore triggers a
        /// fetch on every appearance.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            if (PaymentMethods.Count == 0)
                await LoadPaymentMethods();
        }

        async Task LoadPaymentMethods()
        {
            try
            {
                IsLoading = true;
                var options = new PaymentMethodOptions(new PaymentMethodFilter { CustomerId = Customer.CustomerId });
                // The service call runs on a pool thread; the collection and property updates
                // after the await run back on the calling context.
                var result = await Task.Run(async () => await paymentMethodService.GetPaymentMethodsForCustomer(options));
                if (result.IsSuccess)
                {
                    // A null list counts as empty; only CC tokens are kept, e.g. two cards plus
                    // one other token give two entries.
                    var cards = (result.Data.PaymentMethods ?? Enumerable.Empty<PaymentMethod>()).Where(e => e.TokenType == TokenType.CC).ToList();
                    PaymentMethods.ReplaceWith(cards);
                    // If no card matches the default id, the first card is used; no cards gives
                    // null, which HandleProcess reports as a missing payment method.
                    SelectedPaymentMethod = cards.FirstOrDefault(e => e.PaymentMethodId == Customer.DefaultPaymentMethodId) ?? cards.FirstOrDefault();
                }
                else
                {
                    // A failed result is shown, while exceptions are only logged; either way,
                    // finally clears IsLoading.
                    await DisplayAlert("Payment methods", result.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                LogError(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        ITokenTransactionArgs CreateArgs(double amount)
        {
            // The fields below are written onto the args object the transaction service exposes.
            var args = transactionService.TokenTransactionArgs;
            args.Token = SelectedPaymentMethod.Token;
            args.MaskedCardNumber = SelectedPaymentMethod.MaskedNumber;
            // The expiration is set only when the stored Exp parses; otherwise it is left as the
            // args already had it.
            if (ExpirationDate.TryCreate(SelectedPaymentMethod.Exp, out var exp))
                args.ExpirationDate = exp.DateValue;
            args.CardholderName = SelectedPaymentMethod.Name;
            args.Address = SelectedPaymentMethod.Street;
            args.PostalCode = SelectedPaymentMethod.Zip;
            args.ChargeAmount = amount;
            args.CustomerId = Customer.CustomerId;
            // The customer's transactions are found by their id in custom field 01.
            args.Custom01 = Customer.CustomerId;
            args.UserName = userService.GetPersistedUserEmail();
            args.SendEmailReceipt = ShouldSendEmailReceipt;
            // The address is sent only when the receipt toggle is on.
            args.EmailReceiptAddress = ShouldSendEmailReceipt ? ReceiptEmailAddress : null;
            // The sub-view models write last, so any field they also set overrides the card and
            // customer values above.
            GetTransactionDetailsViewModel().Prefil(args);
            GetBillingViewModel().Prefil(args);
            GetShippingViewModel().Prefil(args);
            GetCustomFieldsViewModel().Prefil(args);
            return args;
        }

        async Task HandleProcess()
        {
            // These checks run before IsProcessing is set, so an early return leaves the command
            // enabled.
            if (SelectedPaymentMethod == null)
            {
                await DisplayAlert(Title, "Please add a payment method", "Ok");
                return;
            }
            // The amount is parsed with the invariant culture and NumberStyles.Any: "12.50" gives
            // 12.5, and "12,50" gives 1250 because the comma is read as a thousands separator.
            // Text that does not parse, zero and negative amounts are all rejected.
            if (!double.TryParse(Amount, NumberStyles.Any, CultureInfo.InvariantCulture, out var amount) || amount <= 0)
            {
                await DisplayAlert(Title, "Please enter an amount", "Ok");
                return;
            }

            try
            {
                IsProcessing = true;
                var args = CreateArgs(amount);
                // The type string selects the call: Auth Only, Refund, or otherwise a sale.
                var result = await Task.Run(() =>
                    TransactionType == AuthOnly ? transactionService.AuthOnlyTransactionWithToken(args)
                    : TransactionType == Refund ? transactionService.CreateRefundTransactionWithToken(args)
                    : transactionService.CreateSaleTransactionWithToken(args));
                if (result.IsSuccess)
                {
                    // The page is popped first, with a state asking for this customer's history,
                    // and only then is the success popup shown; the reference is null when Data is
                    // null.
                    await NavPage.PopProviderAsync(new StateAftreCreatedCustomerNewTransaction
                    {
                        ShouldShowTransactionHistory = true,
                        Customer = Customer
                    });
                    await DisplaySuccessfullResultPopup("Transaction approved", result.Data?.ReferenceNumber);
                }
                else
                {
                    // A declined or failed result shows the service's message and the reference,
                    // if there is one.
                    await DisplayErrorResultPopup(result.ErrorMessage.Message, result.Data?.ReferenceNumber);
                }
            }
            catch (Exception e)
            {
                LogError(e);
                // Exceptions are logged and the user sees only a generic message.
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                // Runs on every path out of the try, so the command is enabled again.
                IsProcessing = false;
            }
        }
    }
}
