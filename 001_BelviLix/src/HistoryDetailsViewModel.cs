/*
 * Shows the details of one transaction, looked up by reference number. On the first appearance,
 * and on the next appearance after a pushed page is popped, it fetches the transaction off the UI
 * thread and copies its fields into bindable properties. It then builds up to four optional
 * label/value sections: general, billing, shipping and description. For Approved or Held
 * transactions it next fetches extended data, which sets the CanAdjust, CanRefund, CanVoid and
 * CanCapture flags and may set a refund or auth-only badge. Each action command checks its flag
 * when run and either opens the matching popup or page or raises ShowDisclaimer. OnDisappearing
 * cancels the token for a pending extended-data request.
 */
using Autofac;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class HistoryDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Reference number given to Create; used for the details request and passed to the email
        /// popup.
        /// </summary>
        public double RefNum { get; }
        /// <summary>
        /// Set once from the constructor argument; InitOptionalGeneralData adds the Net Sale and
        /// Processing Fee rows only when it is true.
        /// </summary>
        private bool IsProcessingFeeAndNetSaleVisible;
        /// <summary>
        /// Gate for loading: true after construction and after OnWillBecomeVisibleAfterPop.
        /// OnAppearing clears it before calling LoadData, so each arming triggers exactly one load.
        /// </summary>
        private bool shouldLoadTransactionOnAppearing;

        private bool _showButtons;
        /// <summary>
        /// True only for Approved or Held transactions, set in ApplyDataFromDomainModel;
        /// LoadRelatedData also reads it to decide whether extended data is fetched at all.
        /// </summary>
        public bool ShowButtons
        {
            get { return _showButtons; }
            set { SetProperty(ref _showButtons, value); }
        }

        private IList<DynamicItem> _billingItems;
        public IList<DynamicItem> BillingItems
        {
            get { return _billingItems; }
            set { SetProperty(ref _billingItems, value); }
        }

        private IList<DynamicItem> _shippingItems;
        public IList<DynamicItem> ShippingItems
        {
            get { return _shippingItems; }
            set { SetProperty(ref _shippingItems, value); }
        }

        private IList<DynamicItem> _additionalInformationItems;
        public IList<DynamicItem> AdditionalInformationItems
        {
            get { return _additionalInformationItems; }
            set { SetProperty(ref _additionalInformationItems, value); }
        }

        private IList<DynamicItem> _optionalGeneralItems;
        public IList<DynamicItem> OptionalGeneralItems
        {
            get { return _optionalGeneralItems; }
            set { SetProperty(ref _optionalGeneralItems, value); }
        }

        /// <summary>
        /// Adds rows in a fixed order, each only when its value is present. AuthCode is tested with
        /// IsNullOrEmpty, so a whitespace-only code still gets a row, while Invoice, OrderId and
        /// the custom fields use IsNullOrWhiteSpace. Example: AuthCode "A1", no types, Invoice "
        /// ", Custom02 "x" gives the rows Auth Code and Custom 02.
        /// </summary>
        private void InitOptionalGeneralData(TransactionHistory history)
        {
            List<DynamicItem> list = new List<DynamicItem>();
            if (!string.IsNullOrEmpty(history.AuthCode))
            {
                list.Add(new DynamicItem { Label = "Auth Code", Value = history.AuthCode });
            }
            if (history.TransactionType.HasValue)
            {
                list.Add(new DynamicItem { Label = "Transaction type", Value = TransactionHistoryLocalization.LocalizationTransactionType(history.TransactionType.Value) });
            }
            if (history.PaymentType.HasValue)
            {
                list.Add(new DynamicItem { Label = "Payment type", Value = TransactionHistoryLocalization.LocalizationPaymentType(history.PaymentType.Value) });
            }
            // Both amount rows depend on the flag chosen at creation, not on whether the model has
            // values; AmountRule formats whatever NetSale and ProcessingFee hold.
            if (IsProcessingFeeAndNetSaleVisible)
            {
                list.Add(new DynamicItem
                {
                    Label = "Net Sale",
                    Value = DomainRuleEnforcer.AmountRule(history.NetSale)
                });
                list.Add(new DynamicItem
                {
                    Label = "Processing Fee",
                    Value = DomainRuleEnforcer.AmountRule(history.ProcessingFee)
                });
            }
            if (!string.IsNullOrWhiteSpace(history.Invoice))
            {
                list.Add(new DynamicItem { Label = "Invoice", Value = history.Invoice });
            }
            if (!string.IsNullOrWhiteSpace(history.OrderId))
            {
                list.Add(new DynamicItem { Label = "Order Id", Value = history.OrderId });
            }
            // A null AVS code and a code of 0 are both treated as absent; any other value is
            // turned into a message by AVSCodeConverter.
            if (history.AVSCode != null && history.AVSCode != 0)
            {
                list.Add(new DynamicItem { Label = "AVS", Value = Domain.Mappings.AVSCodeConverter.GetMessageFromCode(history.AVSCode.Value) });
            }
            if (!string.IsNullOrWhiteSpace(history.Custom01))
            {
                list.Add(new DynamicItem { Label = "Custom 01", Value = history.Custom01 });
            }
            if (!string.IsNullOrWhiteSpace(history.Custom02))
            {
                list.Add(new DynamicItem { Label = "Custom 02", Value = history.Custom02 });
            }
            if (!string.IsNullOrWhiteSpace(history.Custom03))
            {
                list.Add(new DynamicItem { Label = "Custom 03", Value = history.Custom03 });
            }
            // The list is never null here. When it is empty, the visibility flag and the items are
            // left untouched, so they keep whatever an earlier load set.
            if (list != null && list.Any())
            {
                OptionalGeneralSectionVisible = true;
                OptionalGeneralItems = list;
            }
        }

        /// <summary>
        /// Runs as async void, so ApplyDataFromDomainModel does not wait for it. The items are
        /// assigned only after both localized labels are awaited, which means the billing section
        /// can appear after LoadData has already cleared IsLoading. Exceptions thrown after the
        /// first await do not reach LoadData's catch block.
        /// </summary>
        private async void InitBilling(TransactionHistory history)
        {
            List<DynamicItem> items = new List<DynamicItem>();

            // Name
            bool hasFirstName = !string.IsNullOrWhiteSpace(history.BillingFirstName);
            bool hasLastName = !string.IsNullOrWhiteSpace(history.BillingLastName);
            if (hasFirstName || hasLastName)
            {
                string firstNameValue = hasFirstName ? history.BillingFirstName.Trim() : string.Empty;
                string lastNameValue = hasLastName ? history.BillingLastName.Trim() : string.Empty;

                // The first and last names are joined with a comma only when both are present.
                // Example: " Ann " and "Lee" gives "Ann, Lee"; only "Lee" gives "Lee".
                string value = $"{firstNameValue}{(hasFirstName && hasLastName ? ", " : string.Empty)}{lastNameValue}";
                items.Add(new DynamicItem { Label = "Name", Value = value });
            }

            // Company
            if (!string.IsNullOrWhiteSpace(history.BillingCompany))
            {
                items.Add(new DynamicItem { Label = "Company", Value = history.BillingCompany.Trim() });
            }

            // Phone
            if (!string.IsNullOrWhiteSpace(history.BillingPhoneNumber))
            {
                items.Add(new DynamicItem { Label = "Phone", Value = history.BillingPhoneNumber.Trim() });
            }

            // Address
            if (!string.IsNullOrWhiteSpace(history.BillingAddress))
            {
                string value = history.BillingAddress.Trim();
                items.Add(new DynamicItem { Label = "Address", Value = value });
            }

            // City, State, Zip
            // the code can be streamlined, but this way it is clearer how each part is calculated
            bool hasCity = !string.IsNullOrWhiteSpace(history.BillingCity);
            bool hasState = !string.IsNullOrWhiteSpace(history.BillingProvince);
            bool hasZip = !string.IsNullOrWhiteSpace(history.BillingPostcode);
            // Each part adds its own leading ", " only when an earlier part exists. Example: city
            // "Toronto", no state, zip "M5V" gives "Toronto" + "" + ", M5V" = "Toronto, M5V". The
            // postcode itself is not trimmed; the final Trim only strips the two ends of the
            // joined string.
            if (hasCity || hasState || hasZip)
            {
                string continutaCity = (hasCity ? history.BillingCity.Trim() : string.Empty);
                string continutaState = (hasCity && hasState ? ", " : string.Empty) + (hasState ? history.BillingProvince.Trim() : string.Empty);
                string continutaZip = (hasZip && (hasCity || hasState) ? ", " : string.Empty) + (hasZip ? history.BillingPostcode : string.Empty);

                string value = $"{continutaCity}{continutaState}{continutaZip}".Trim();

                // localization
                const CanadianLocalizationTypeValue stateKind = CanadianLocalizationTypeValue.State;
                // Both labels are fetched one after the other whenever any of the three parts
                // exists, even if only the city is shown.
                string stateLabel = await canadianLocalizationService.LocalizationForType(stateKind);
                const CanadianLocalizationTypeValue zipKind = CanadianLocalizationTypeValue.Zip;
                string zipLabel = await canadianLocalizationService.LocalizationForType(zipKind);

                // label
                string continutaCityLabel = (hasCity ? "City" : string.Empty);
                string continutaStateLabel = (hasCity && hasState ? ", " : string.Empty) + (hasState ? stateLabel : string.Empty);
                string continutaZipLabel = (hasZip && (hasCity || hasState) ? ", " : string.Empty) + (hasZip ? zipLabel : string.Empty);

                string label = $"{continutaCityLabel}{continutaStateLabel}{continutaZipLabel}";
                items.Add(new DynamicItem { Label = label, Value = value });
            }

            if (items?.Any() == true)
            {
                BillingSectionVisible = true;
                BillingItems = items;
            }
        }
        /// <summary>
        /// Currently yields at most one row, the trimmed description. The section stays hidden when
        /// the description is blank.
        /// </summary>
        private void InitAdditionalInformation(TransactionHistory h)
        {
            List<DynamicItem> items = new List<DynamicItem>();
            if (!string.IsNullOrWhiteSpace(h.Description))
            {
                items.Add(new DynamicItem { Label = "Transaction description", Value = h.Description.Trim() });
            }
            if (items?.Any() == true)
            {
                AdditionalInformationVisible = true;
                AdditionalInformationItems = items;
            }
        }


        /// <summary>
        /// Mirrors InitBilling field for field using the shipping properties, including the async
        /// void behaviour and the two awaited localization calls made before the items are
        /// assigned.
        /// </summary>
        private async void InitShipping(TransactionHistory history)
        {
            List<DynamicItem> items = new List<DynamicItem>();

            // Name
            bool hasFirstName = !string.IsNullOrWhiteSpace(history.ShippingFirstName);
            bool hasLastName = !string.IsNullOrWhiteSpace(history.ShippingLastName);
            if (hasFirstName || hasLastName)
            {
                string firstNameValue = hasFirstName ? history.ShippingFirstName.Trim() : string.Empty;
                string lastNameValue = hasLastName ? history.ShippingLastName.Trim() : string.Empty;

                string value = $"{firstNameValue}{(hasFirstName && hasLastName ? ", " : string.Empty)}{lastNameValue}";
                items.Add(new DynamicItem { Label = "Name", Value = value });
            }

            // Company
            if (!string.IsNullOrWhiteSpace(history.ShippingCompany))
            {
                items.Add(new DynamicItem { Label = "Company", Value = history.ShippingCompany.Trim() });
            }

            // Phone
            if (!string.IsNullOrWhiteSpace(history.ShippingPhoneNumber))
            {
                items.Add(new DynamicItem { Label = "Phone", Value = history.ShippingPhoneNumber.Trim() });
            }

            // Address
            if (!string.IsNullOrWhiteSpace(history.ShippingAddress))
            {
                string value = history.ShippingAddress.Trim();
                items.Add(new DynamicItem { Label = "Address", Value = value });
            }

            // City, State, Zip
            // the code can be streamlined, but this way it is clearer how each part is calculated
            bool hasCity = !string.IsNullOrWhiteSpace(history.ShippingCity);
            bool hasState = !string.IsNullOrWhiteSpace(history.ShippingProvince);
            bool hasZip = !string.IsNullOrWhiteSpace(history.ShippingPostcode);
            if (hasCity || hasState || hasZip)
            {
                // Same separator rules as billing. Example: state "ON" and zip "K1A" with no city
                // gives "ON" + ", K1A" = "ON, K1A", and the label is the state label plus ", " and
                // the zip label.
                string continutaCity = (hasCity ? history.ShippingCity.Trim() : string.Empty);
                string continutaState = (hasCity && hasState ? ", " : string.Empty) + (hasState ? history.ShippingProvince.Trim() : string.Empty);
                string continutaZip = (hasZip && (hasCity || hasState) ? ", " : string.Empty) + (hasZip ? history.ShippingPostcode : string.Empty);

                string value = $"{continutaCity}{continutaState}{continutaZip}".Trim();

                // localization
                const CanadianLocalizationTypeValue stateKind = CanadianLocalizationTypeValue.State;
                string stateLabel = await canadianLocalizationService.LocalizationForType(stateKind);
                const CanadianLocalizationTypeValue zipKind = CanadianLocalizationTypeValue.Zip;
                string zipLabel = await canadianLocalizationService.LocalizationForType(zipKind);

                // label
                string continutaCityLabel = (hasCity ? "City" : string.Empty);
                string continutaStateLabel = (hasCity && hasState ? ", " : string.Empty) + (hasState ? stateLabel : string.Empty);
                string continutaZipLabel = (hasZip && (hasCity || hasState) ? ", " : string.Empty) + (hasZip ? zipLabel : string.Empty);

                string label = $"{continutaCityLabel}{continutaStateLabel}{continutaZipLabel}";
                items.Add(new DynamicItem { Label = label, Value = value });
            }

            if (items?.Any() == true)
            {
                ShippingSectionVisible = true;
                ShippingItems = items;
            }
        }


        /// <summary>
        /// Formatted amount text. ApplyDataFromDomainModel chooses RequestAmount for voided
        /// transactions and Amount for all others.
        /// </summary>
        private string _amount;
        public string Amount
        {
            get { return _amount; }
            set { SetProperty(ref _amount, value); }
        }

        private string _dateTime;
        public string DateTime
        {
            get { return _dateTime; }
            set { SetProperty(ref _dateTime, value); }
        }


        private CardType _cardType;
        public CardType CardType
        {
            get { return _cardType; }
            set { SetProperty(ref _cardType, value); }
        }

        private string _lastDigits;
        public string LastDigits
        {
            get { return _lastDigits; }
            set { SetProperty(ref _lastDigits, value); }
        }

        private TransactionHistoryStatus _status;
        public TransactionHistoryStatus Status
        {
            get { return _status; }
            set { SetProperty(ref _status, value); }
        }

        /// <summary>
        /// Display text built by UIRuleEnforcer from the whole model, kept separate from the raw
        /// Status value.
        /// </summary>
        private string _statusText;
        public string StatusText
        {
            get { return _statusText; }
            set { SetProperty(ref _statusText, value); }
        }


        /// <summary>
        /// The section visibility flags start false. Only the Init methods set them, and only ever
        /// to true.
        /// </summary>
        private bool _billingSectionVisible;
        public bool BillingSectionVisible
        {
            get { return _billingSectionVisible; }
            set { SetProperty(ref _billingSectionVisible, value); }
        }

        private bool _shippingSectionVisible;
        public bool ShippingSectionVisible
        {
            get { return _shippingSectionVisible; }
            set { SetProperty(ref _shippingSectionVisible, value); }
        }

        private bool _additionalInformationVisible;
        public bool AdditionalInformationVisible
        {
            get { return _additionalInformationVisible; }
            set { SetProperty(ref _additionalInformationVisible, value); }
        }

        private bool _optionalGeneralSectionVisible;
        public bool OptionalGeneralSectionVisible
        {
            get { return _optionalGeneralSectionVisible; }
            set { SetProperty(ref _optionalGeneralSectionVisible, value); }
        }

        /// <summary>
        /// True from the constructor, so the loading state shows before the first OnAppearing.
        /// LoadData sets it back to false in its finally block.
        /// </summary>
        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        /// <summary>
        /// Created lazily on first access. When it runs, it builds the VoidPopupViewModel from the
        /// DomainModel current at that moment, so a reload is reflected in later popups.
        /// </summary>
        private Command _openVoidPopupCommand;
        private Command OpenVoidPopupCommand
        {
            get
            {
                if (_openVoidPopupCommand is null)
                    _openVoidPopupCommand = new Command(async () =>
                    {
                        VoidTransactionPopup popup = new VoidTransactionPopup(new VoidPopupViewModel(Service, DomainModel));
                        await NavPage.PushProviderModalAsync(popup);
                    });

                return _openVoidPopupCommand;
            }
        }

        /// <summary>
        /// Raised by the four Show*Disclaimer helpers with a type and fixed text. It is invoked
        /// directly, so it must have a subscriber before any disallowed action runs, or the call
        /// throws NullReferenceException.
        /// </summary>
        public event Action<DisclaimerType, string> ShowDisclaimer;

        private void ShowVoidDisclaimer() { ShowDisclaimer(DisclaimerType.Void, "The transaction is voided"); }
        private void ShowAdjustDisclaimer() { ShowDisclaimer(DisclaimerType.Adjust, "The transaction cannot be adjusted"); }
        private void ShowRefundDisclaimer() { ShowDisclaimer(DisclaimerType.Refund, "The transaction cannot be refunded"); }
        private void ShowCaptureDisclaimer() { ShowDisclaimer(DisclaimerType.Capture, "The transaction cannot be captured"); }

        private Command _voidClickCommand;
        /// <summary>
        /// Reads CanVoid at execution time. The flag stays false until extended data arrives, and
        /// it never arrives for transactions that are not Approved or Held, so a tap in those cases
        /// shows the void disclaimer.
        /// </summary>
        public Command VoidClickCommand
        {
            get
            {
                if (_voidClickCommand is null)
                    _voidClickCommand = new Command(() =>
                    {
                        if(CanVoid)
                            OpenVoidPopupCommand.Execute(null);
                        else
                            ShowVoidDisclaimer();
                    });
                return _voidClickCommand;
            }
        }


        private Command _refundClickCommand;
        /// <summary>
        /// Checks CanRefund when run. If allowed, it goes through OpenRefundPageCommand to
        /// HandleRefund; otherwise it raises the refund disclaimer.
        /// </summary>
        public Command RefundCommand
        {
            get
            {
                if (_refundClickCommand is null)
                    _refundClickCommand = new Command(() =>
                    {
                        if (CanRefund)
                            OpenRefundPageCommand.Execute(null);
                        else
                            ShowRefundDisclaimer();
                    });
                return _refundClickCommand;
            }
        }

        private Command _openRefundPageCommand;
        /// <summary>
        /// Runs HandleRefund without checking CanRefund; RefundCommand is the path that applies the
        /// check.
        /// </summary>
        public Command OpenRefundPageCommand
        {
            get
            {
                if (_openRefundPageCommand is null)
                    _openRefundPageCommand = new Command(HandleRefund);
                return _openRefundPageCommand;
            }
        }




        private Command _adjustCommand;
        /// <summary>
        /// Like the other action commands, it decides at execution time: it opens the adjust page
        /// when CanAdjust is set, otherwise it raises the adjust disclaimer.
        /// </summary>
        public Command AdjustCommand
        {
            get
            {
                if (_adjustCommand is null)
                    _adjustCommand = new Command(() =>
                    {
                        if (CanAdjust)
                            OpenAdjustScreenCommand.Execute(null);
                        else
                            ShowAdjustDisclaimer();
                    });
                return _adjustCommand;
            }
        }


        private Command _captureClickCommand;
        /// <summary>
        /// Uses CanCapture the same way; the capture button itself is shown only for auth-only
        /// transactions, through IsCaptureButtonVisible.
        /// </summary>
        public Command CaptureCommand
        {
            get
            {
                if (_captureClickCommand is null)
                    _captureClickCommand = new Command(() =>
                    {
                        if (CanCapture)
                            OpenCapturePageCommand.Execute(null);
                        else
                            ShowCaptureDisclaimer();
                    });
                return _captureClickCommand;
            }
        }

        private Command _openCapturePageCommand;
        public Command OpenCapturePageCommand
        {
            get
            {
                if (_openCapturePageCommand is null)
                    _openCapturePageCommand = new Command(HandleCapture);
                return _openCapturePageCommand;
            }
        }


        private Command _openAdjustScreenCommand;
        private Command OpenAdjustScreenCommand
        {
            get
            {
                if (_openAdjustScreenCommand is null)
                    _openAdjustScreenCommand = new Command(HandleAdjust);
                return _openAdjustScreenCommand;
            }
        }


        /// <summary>
        /// Assigned once in the constructor, because its lambda needs the service instance.
        /// </summary>
        public Command NewTransactionCommand { get; }


        private Command _closeTransactionRefunedCommand;
        /// <summary>
        /// Pops the top modal page through NavPage and passes no payload.
        /// </summary>
        public Command CloseTransactionRefunedCommand
        {
            get
            {
                if (_closeTransactionRefunedCommand is null)
                    _closeTransactionRefunedCommand = new Command(async () =>
                    {
                        await NavPage?.PopProviderModalAsync();

                    });
                return _closeTransactionRefunedCommand;
            }
        }



        /// <summary>
        /// The only way to build this view model, since the constructor is private. The three
        /// services are resolved from DIContainer.Instance on every call.
        /// </summary>
        public static HistoryDetailsViewModel Create(double transactionReferenceNumber, bool showProcessingFeeAndNetSale)
        {
            return new HistoryDetailsViewModel(
                transactionReferenceNumber,
                DIContainer.Instance.Resolve<ITransactionService>(),
                DIContainer.Instance.Resolve<IUserService>(),
                DIContainer.Instance.Resolve<ICanadianLocalizationService>(),
                showProcessingFeeAndNetSale);

        }

        /// <summary>
        /// Supplies the State and Zip labels that InitBilling and InitShipping use for the city
        /// line.
        /// </summary>
        private readonly ICanadianLocalizationService canadianLocalizationService;

        /// <summary>
        /// Stores the dependencies and arms the first load. Nothing is fetched here; LoadData waits
        /// for OnAppearing.
        /// </summary>
        private HistoryDetailsViewModel(double transactionReferenceNumber,
            ITransactionService service,
            IUserService userService, ICanadianLocalizationService canadianLocalizationService, bool showProcessingFeeAndNetSale)
        {

            RefNum = transactionReferenceNumber;
            Service = service;
            UserService = userService;
            this.canadianLocalizationService = canadianLocalizationService;
            IsProcessingFeeAndNetSaleVisible = showProcessingFeeAndNetSale;
            IsLoading = true;
            shouldLoadTransactionOnAppearing = true;

            // DomainModel must already be loaded when this runs. Check payments reuse the
            // service's CheckTransactionArgs; every other payment type uses TokenTransactionArgs.
            // MapFrom copies the current transaction into those args. The args are then cast to
            // the concrete type so OpenHomePage can register them under the matching interface.
            NewTransactionCommand = new Command(() =>
            {
                // Take the last args, copy this transaction over them and start over from the home page

                if (DomainModel.PaymentType == Common.PaymentType.Check)
                {
                    var args = service.CheckTransactionArgs;
                    NewTransactionHelper.MapFrom(args, DomainModel);
                    OpenHomePage<ICheckTransactionArgs, CheckTransactionArgs>((CheckTransactionArgs)args);
                }
                else
                {
                    var args = service.TokenTransactionArgs;
                    NewTransactionHelper.MapFrom(args, DomainModel);
                    OpenHomePage<ITokenTransactionArgs, TokenTransactionArgs>((TokenTransactionArgs)args);
                }

            });
        }

        /// <summary>
        /// Registers args based on the origin type employed - this registers concrete args implementations as 
        /// target types (interfaces)
        /// </summary>
        private void OpenHomePage<T, V>(V args) where V : Common.TransactionBaseArgs
        {
            // The args instance is registered as T only in the scope used to resolve
            // HomeViewModel. If resolution fails, nothing happens and this page stays in place.
            if (ResolveViewModel(out HomeViewModel vm, builder => builder.RegisterInstance(args).As<T>()))
            {
                Page page = PageResolver.Resolve<HomeViewModel>(vm);
                // The resolved home page is handed to App.UseRootScreen instead of being pushed
                // onto NavPage.
                App.UseRootScreen(page);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is cleared before LoadData runs, so a second OnAppearing during a load does
            // not start a parallel load.
            if (shouldLoadTransactionOnAppearing)
            {
                shouldLoadTransactionOnAppearing = false;
                LoadData();
            }
        }


        /// <summary>
        /// Back from refund, adjust or capture the transaction may have changed, so it loads again.
        /// </summary>
        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            // Only re-arms the flag; the reload happens on the next OnAppearing. The data argument
            // is not read, so any popped payload leads to the same reload.
            shouldLoadTransactionOnAppearing = true;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // The token is passed only to Task.Run. Cancelling stops the work item if it has not
            // started yet, and the awaiting code then sees a TaskCanceledException. A call that is
            // already running is not interrupted.
            if (ExtendedPropsTokenSource != null && !ExtendedPropsTokenSource.IsCancellationRequested)
                ExtendedPropsTokenSource.Cancel();
        }

        /// <summary>
        /// Runs as async void from OnAppearing. Details are loaded first, the model is copied into
        /// properties, and then extended data is fetched. Any exception shows a generic popup and
        /// closes the page, and IsLoading is cleared even on the early return.
        /// </summary>
        private async void LoadData()
        {
            try
            {
                IsLoading = true;
                var isSuccess = await LoadTransactionDetails();
                // When the details request fails, LoadTransactionDetails has already shown an
                // error and closed the page, so nothing else runs.
                if (!isSuccess) return;

                ApplyDataFromDomainModel();
                await LoadRelatedData();
            }
            catch (Exception e)
            {

                LogError(e, nameof(LoadData), 666);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support", null, null);
                await ClosePage();
            }
            finally
            {
                IsLoading = false;
            }
        }

        private async Task<bool> LoadTransactionDetails()
        {
                // The service call runs on the thread pool, and its exceptions propagate to
                // LoadData's catch block.
                var response = await Task
                        .Run(async () => await Service.GetTransactionDetails(RefNum));

                if (response.IsSuccess)
                {
                    // Replaces the model on every successful load, including reloads after
                    // returning from refund, adjust or capture.
                    DomainModel = response.Data;
                    return true;
                }
                else
                {
                    // Uses the server's message when one is present; otherwise it falls back to
                    // the generic support text.
                    string message = !string.IsNullOrEmpty(response?.ErrorMessage?.Message)
                        ? response.ErrorMessage.Message
                        : "An error occurred. Please contact customer support";
                    await DisplayErrorResultPopup(message, null, null);
                    await ClosePage();
                    return false;
                }

        }


        private void ApplyDataFromDomainModel()
        {

            // A voided transaction shows its requested amount, because Amount no longer describes
            // the sale.
            Amount = DomainModel.IsVoid ? DomainRuleEnforcer.AmountRule(DomainModel.RequestAmount) : DomainRuleEnforcer.AmountRule(DomainModel.Amount);

            // enforced rule
            DateTime = DomainRuleEnforcer.DateTimeRule(DomainModel.DateTime);
            Status = DomainModel.Status;

            // extended data
            StatusText = UIRuleEnforcer.CreateStatusDisplayValue(DomainModel);
            LastDigits = DomainModel.CardLastVisibleDigits;
            CardType = DomainModel.CardType;
            // Only Approved and Held transactions get action buttons. The same flag decides later
            // whether the extended data is requested.
            ShowButtons = DomainModel.Status == TransactionHistoryStatus.Approved || DomainModel.Status == TransactionHistoryStatus.Held;

            // The constructor badge is set first, so void and refund badges take priority over
            // anything HandleBadgeExternals would set.
            HandleBadgeConstructor(DomainModel);
            InitOptionalGeneralData(DomainModel);
            InitBilling(DomainModel);
            InitShipping(DomainModel);
            InitAdditionalInformation(DomainModel);

            // These properties are computed from DomainModel and have no setters, so the view
            // learns about the new model only through these explicit notifications.
            RaisePropertyChanged(nameof(IsAuthOnlyTransaction));
            RaisePropertyChanged(nameof(IsCaptureButtonVisible));
        }

        private async Task LoadRelatedData()
        {
            // ShowButtons is set inside the ApplyDataFromDomainModel method
            if (!ShowButtons) return;

            var extended = await LoadExternals();
            // A null result, caused by cancellation or any other failure in LoadExternals, leaves
            // every flag and the badge unchanged.
            if(extended != null)
            {
                CanAdjust = extended.CanAdjust;
                CanRefund = extended.CanRefund;
                CanVoid = extended.CanVoid;
                CanRefundAmount = extended.CanRefundAmount;
                CanCapture = extended.CanCapture;
                HandleBadgeExternals(DomainModel, extended);
            }

        }


        /// <summary>
        /// Owned by this view model: replaced on each LoadExternals call and cancelled in
        /// OnDisappearing.
        /// </summary>
        private CancellationTokenSource ExtendedPropsTokenSource;
        private async Task<TransactionExtended> LoadExternals()
        {

            try
            {
                // A previous source is cancelled and disposed before a new one is made, so only
                // the latest request is tied to the current token.
                if (ExtendedPropsTokenSource != null)
                {
                    if (!ExtendedPropsTokenSource.IsCancellationRequested)
                        ExtendedPropsTokenSource.Cancel();

                    ExtendedPropsTokenSource.Dispose();
                }
                ExtendedPropsTokenSource = new CancellationTokenSource();

                return await Task
                       .Run(() => Service.GetTransactionExtended(DomainModel), ExtendedPropsTokenSource.Token);
            }
            catch (Exception ex)
            {
                // Every exception is caught and the method returns null, but only a cancellation
                // is logged.
                if (ex is TaskCanceledException tce)
                {
                    LogMessage("Details - extended task canceled", nameof(LoadExternals), 778);
                }
        }
            return null;
        }


        private bool _canAdjust;
        public bool CanAdjust
        {
            get { return _canAdjust; }
            set
            {
                // ChangeCanExecute runs only when SetProperty reports a real change, so repeated
                // loads with the same value raise no extra events.
                if (SetProperty(ref _canAdjust, value))
                {
                    AdjustCommand.ChangeCanExecute();
                }
            }
        }

        private bool _canRefund;
        public bool CanRefund
        {
            get { return _canRefund; }
            set
            {
                // Same change-only notification, here for RefundCommand.
                if (SetProperty(ref _canRefund, value))
                {
                    RefundCommand.ChangeCanExecute();
                }
            }
        }

        private bool _canVoid;
        public bool CanVoid
        {
            get { return _canVoid; }
            set
            {
                // A change raises CanExecuteChanged on OpenVoidPopupCommand.
                if (SetProperty(ref _canVoid, value))
                {
                    OpenVoidPopupCommand.ChangeCanExecute();
                }
            }
        }


        private bool _canCapture;
        public bool CanCapture
        {
            get { return _canCapture; }
            set
            {
                if (SetProperty(ref _canCapture, value))
                {
                    CaptureCommand.ChangeCanExecute();
                }
            }
        }

        /// <summary>
        /// False while DomainModel is null, which is the case before the first successful load.
        /// </summary>
        public bool IsAuthOnlyTransaction => DomainModel?.IsAuthOnly ?? false;
        public bool IsCaptureButtonVisible => IsAuthOnlyTransaction;

        // While waiting for the end-point call we don't want to use the default 0.00 value
        // for the CanRefundAmount property - in this case we expose a nullable type.
        private double? CanRefundAmount { get; set; } = null;

        private bool CanExecuteAdjust => CanAdjust;
        private bool CanExecuteVoid => CanVoid;
        private bool CanExecuteRefund => CanRefund;

        /// <summary>
        /// Passes the loaded model as a typed constructor parameter, so AdjustViewModel is resolved
        /// for this transaction. The page is pushed only when resolution succeeds.
        /// </summary>
        private async void HandleAdjust()
        {
            var parameters = new Autofac.Core.Parameter[] { new TypedParameter(typeof(TransactionHistory), DomainModel) };
            if (ResolveViewModel(out AdjustViewModel vm, null, parameters))
            {
                Page page = PageResolver.Resolve<AdjustViewModel>(vm);
                await NavPage.PushProviderAsync(page);
            }
        }

        private async void HandleRefund()
        {
            Data.Guard.ThrowInDebug<ArgumentException>(CanRefundAmount == null, $"{nameof(CanRefundAmount)} should be set at this point." +
                $"Perhaps the button that triggered this method is still visible on screen" +
                $"while the data that populates {nameof(CanRefundAmount)} property.");

            // The refund page gets the reference number and the refundable amount from the
            // extended data, not the original amount.
            var vm = new HistoryRefundViewModel(Service, DomainModel.ReferenceNumber, (double)CanRefundAmount);
            var page = new HistoryRefundPage(vm);
            await NavPage.PushProviderAsync(page);

        }

        /// <summary>
        /// Passes ActionAfterSuccessfullyExecutedCapture to CaptureViewModel so that it runs after
        /// a successful capture.
        /// </summary>
        private async void HandleCapture()
        {
            // The caller is responsible for providing the actions after the API has handled the operation

            var vm = new CaptureViewModel(Service, DomainModel.ReferenceNumber, DomainModel.Amount, ActionAfterSuccessfullyExecutedCapture);
            var page = new CapturePage(vm);
            await NavPage.PushProviderAsync(page);
        }

        /// <summary>
        /// Pops the capture page with an ExitState whose RefreshData is true.
        /// OnWillBecomeVisibleAfterPop then re-arms the reload whatever the payload holds.
        /// </summary>
        private async Task ActionAfterSuccessfullyExecutedCapture()
        {
            // optional payload that is passed to the page that calls PopPage
            var payloadForPreviousPage = new VoidPopupViewModel.ExitState();
            payloadForPreviousPage.RefreshData = true;
            await NavPage.PopProviderAsync(payloadForPreviousPage);
        }

        /// <summary>
        /// Void is checked before refund, so a transaction with both flags shows Voided. With
        /// neither flag, the badge is left as it was.
        /// </summary>
        private void HandleBadgeConstructor(TransactionHistory domainModel)
        {
            if (domainModel == null) return;

            if (domainModel.IsVoid)
            {
                InternalBadgeType = BadgeType.Voided;
                return;
            }

            if (domainModel.IsRefund)
            {
                InternalBadgeType = BadgeType.Refund;
                return;
            }
        }
        /// <summary>
        /// Runs only when no constructor badge is set. A refund counts as partial only when some
        /// amount is still refundable and some amount was already refunded. For example,
        /// CanRefundAmount 5 with PreviouslyRefunded 10 gives PartiallyRefunded, and CanRefundAmount
        /// 0 gives Refunded. An auth-only transaction with no refund is shown as AuthOnly.
        /// </summary>
        private void HandleBadgeExternals(TransactionHistory domain, TransactionExtended extendedMetadata)
        {
            if (InternalBadgeType.HasValue)
                return;

            if (extendedMetadata.IsRefunded)
            {
                // Both amounts must be positive to count as a partial refund. For example,
                // CanRefundAmount 5 with PreviouslyRefundedAmount 0 still gives Refunded.
                if (extendedMetadata.CanRefundAmount > 0.00 && extendedMetadata.PreviouslyRefundedAmount > 0)
                {
                    InternalBadgeType = BadgeType.PartiallyRefunded;
                }
                else
                {
                    InternalBadgeType = BadgeType.Refunded;
                }
            }
            else if (domain.IsAuthOnly)
            {
                InternalBadgeType = BadgeType.AuthOnly;
            }
        }


        /// <summary>
        /// Every real change rebuilds Badge from the enum value, and null clears it.
        /// </summary>
        private BadgeType? InternalBadgeType
        {
            get => _internalBadgeType;
            set
            {
                if (SetProperty(ref _internalBadgeType, value))
                {
                    if (_internalBadgeType is null)
                    {
                        Badge = null;
                    }
                    else
                    {
                        Badge = new BindableBadge((BadgeType)_internalBadgeType);
                    }
                }

            }
        }
        private BadgeType? _internalBadgeType;

        /// <summary>
        /// Private; the view binds to the three derived properties, so each badge change raises a
        /// notification for all of them.
        /// </summary>
        private BindableBadge Badge
        {
            get => _badge;
            set
            {
                if (SetProperty(ref _badge, value))
                {
                    RaisePropertyChanged(nameof(BadgeColor));
                    RaisePropertyChanged(nameof(BadgeText));
                    RaisePropertyChanged(nameof(HasBadge));
                }
            }
        }
        private BindableBadge _badge;

        /// <summary>
        /// With no badge these are Transparent, an empty string and false.
        /// </summary>
        public Color BadgeColor => Badge?.BadgeColor ?? Color.Transparent;
        public string BadgeText => Badge?.BadgeText ?? "";
        public bool HasBadge => Badge != null;







        public override string RightIcon => Images.Envelope20;
        public override Color RightIconColor => Colors.NavigationRightImageTint;
        public override EventHandler RightIconClick => RightIconClick_Handler;
        /// <summary>
        /// Opens the email popup for RefNum as a modal. It works before the details have loaded
        /// because it needs only the reference number.
        /// </summary>
        private async void RightIconClick_Handler(object sender, EventArgs e)
        {

            SendEmailPopup popup;
            var vm = new SendEmailViewModel(Service, UserService, RefNum);
            popup = new SendEmailPopup(vm);
            await NavPage.PushProviderModalAsync(popup);
        }

        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => BackClick_Handler;


        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftTextClick => BackClick_Handler;
        /// <summary>
        /// The back icon and the back text share this handler, which pops the page with no payload.
        /// </summary>
        private async void BackClick_Handler(object sender, EventArgs e) => await ClosePage();


        /// <summary>
        /// If NavPage is null, the null-conditional yields a null task and the await throws
        /// NullReferenceException.
        /// </summary>
        private async Task ClosePage() => await NavPage?.PopProviderAsync(null);




        /// <summary>
        /// Sent with ShowDisclaimer so a subscriber can tell which of the four actions was refused.
        /// </summary>
        public enum DisclaimerType
        {
            Refund,
            Void,
            Adjust,
            Capture
        }

        public class WillBecomeVisiblePayload
        {
            public bool ShowRefundSuccessPopup { get; set; }
        }

        /// <summary>
        /// Shared with every child view model this screen creates: void, refund, capture and email.
        /// </summary>
        private ITransactionService Service { get; }
        private IUserService UserService { get; set; }
        private ISettingService SettingService { get; }
        /// <summary>
        /// Null until the first successful details load; the commands, the badge logic and the
        /// handlers all read it.
        /// </summary>
        private TransactionHistory DomainModel { get; set; }
    }
}
