/*
 * Backs the result popup shown after a transaction, and leads to an optional signature capture.
 * Present stores the transaction, type and optional amount, picks a result message from the type
 * and pushes the popup as a modal. Most display properties read the stored Model, so Present must
 * run before they are bound. Opening the signature page subscribes two handlers and pops this
 * modal. Closing without capture unsubscribes and pushes this popup again, while a capture
 * unsubscribes, raises OnBeforeClosePopup and pops back to HomeViewModel.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TransactionProcessedViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs the same close path as the close command, then returns true once the popup has been
        /// popped.
        /// </summary>
        public override async Task<bool> OnBackButton()
        {
            await ClosePopup_Handler();

            return true;
        }

        /// <summary>
        /// Set by Present. Properties that dereference Model throw NullReferenceException if read
        /// earlier; CVVResult and AddressResult are the exceptions, because they use the
        /// null-conditional operator.
        /// </summary>
        private Transaction Model { get; set; }

        /// <summary>
        /// Optional amount from Present; when set, AuthorizedAmount shows it instead of the model's
        /// amount.
        /// </summary>
        private Amount ProvidedAmount { get; set; }

        private TransactionProcessType Type { get; set; }

        private ITransactionService TransactionService { get; }

        public ChargeAmountViewModel ChargeAmountViewModel { get; }

        public SignatureViewModel SignatureViewModel { get; }

        public TransactionProcessedViewModel(
            ChargeAmountViewModel chargeModel,
            SignatureViewModel signatureViewModel,
            ITransactionService transactionService
        )
        {
            TransactionService = transactionService;

            ChargeAmountViewModel = chargeModel;
            SignatureViewModel = signatureViewModel;
        }

        public async Task Present(Transaction transaction, TransactionProcessType type, Amount amount = null)
        {
            Type = type;
            Model = transaction;
            ProvidedAmount = amount;

            // Read once here, so later changes to HasToAskForSignature on the model do not update
            // the flag.
            IsSignatureVisible = Model.HasToAskForSignature;

            switch (Type)
            {
            case TransactionProcessType.AuthOnly:
                ProcessResultMessage = "Authorization Processed";
                break;
            case TransactionProcessType.Credit:
                ProcessResultMessage = "Credit Processed";
                break;
            case TransactionProcessType.Void:
                ProcessResultMessage = "Void Processed";
                break;
            case TransactionProcessType.GiftIssue:
                ProcessResultMessage = "Gift Issue Processed";
                break;
            case TransactionProcessType.Refund:
                ProcessResultMessage = "Refund Processed";
                break;
            case TransactionProcessType.Capture:
                ProcessResultMessage = "Capture Processed";
                break;
            case TransactionProcessType.GiftRedeem:
                ProcessResultMessage = "Gift Redeem Processed";
                break;
            case TransactionProcessType.GiftBalance:
                ProcessResultMessage = "Gift Balance Processed";
                break;
            // Charge, None and any other unlisted type keep the generic "Payment Processed"
            // message.
            default:
                ProcessResultMessage = "Payment Processed";
                break;
            }

            // The page is resolved for this instance, so the popup binds to this view model.
            var page = PageResolver.Resolve<TransactionProcessedViewModel>(this);

            await NavPage.PushProviderModalAsync(page, animated: true);
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();

            // Clearing the event releases every subscriber, so no handler runs after disposal.
            OnBeforeClosePopup = null;
        }

        public event Action OnBeforeClosePopup;

        /// <summary>
        /// Takes the transaction the newer keyed flow processed, to be shown by TransactionProcessedPopup.Setup.
        /// </summary>
        public Task IsPOST_Async(Transaction transaction)
        {
            // Only stores the transaction; the returned task is already complete, so awaiting it
            // does no further work.
            ShownTransaction = transaction;
            return Task.CompletedTask;
        }

        internal Transaction ShownTransaction { get; private set; }

        bool _isSignatureVisible = false;

        public bool IsSignatureVisible
        {
            get => _isSignatureVisible;
            set => SetProperty(ref _isSignatureVisible, value);
        }

        public string AuthorizedAmount
        {
            get
            {
                const string NA = "N/A";

                // A provided amount takes priority and is shown by Value.ToString(), with no sign
                // or currency symbol.
                if (ProvidedAmount != null)
                {
                    return ProvidedAmount.Value.ToString();
                }
                else
                {
                    switch(Type)
                    {
                    case TransactionProcessType.Void:
                        // Void shows "N/A" whatever amount the model holds.
                        return NA;
                    }

                    if (string.IsNullOrWhiteSpace(Model.AuthorizedAmount))
                    {
                        // A blank model amount gives an empty string rather than "N/A".
                        return "";
                    }
                    else
                    {
                        // Holds a minus sign only for Credit. For example, "12.50" shows as
                        // "-$12.50" for Credit and as "$12.50" for Charge.
                        var positive = (Type == TransactionProcessType.Credit) ? "-" : "";

                        return $"{positive}${Model.AuthorizedAmount}";
                    }
                }
            }
        }

        /// <summary>
        /// These placeholders double as markers: HasCvvResult and HasAddressResult compare against
        /// them to tell real results from the fallback text.
        /// </summary>
        const string MessageNoCvv = "No CVV data available";
        const string MessageNoAddress = "Unmapped AVS response";

        private string _ProcessResultMessage = "Payment Processed";

        public string ProcessResultMessage
        {
            get => _ProcessResultMessage;
            set => SetProperty(ref _ProcessResultMessage, value);
        }

        public string ReferenceNumber => Model.ReferenceNumber;

        public string AuthCode => Model.AuthenticationCode;

        public string AccountNumber => Model.MaskedCardNumber;

        /// <summary>
        /// False when the model has no CVV result, because CVVResult then returns the placeholder;
        /// a result whose text equals the placeholder also counts as absent.
        /// </summary>
        public bool HasCvvResult => !string.IsNullOrWhiteSpace(CVVResult) && !CVVResult.Equals(MessageNoCvv);

        public string CVVResult => !string.IsNullOrWhiteSpace(Model?.CVVResult) ? Model.CVVResult : MessageNoCvv;

        public bool HasAddressResult => !string.IsNullOrWhiteSpace(AddressResult) && !AddressResult.Equals(MessageNoAddress);

        public string AddressResult => !string.IsNullOrWhiteSpace(Model?.AddressResult) ? Model.AddressResult : MessageNoAddress;

        /// <summary>
        /// Overridable; by default it pops the navigation stack back to HomeViewModel after a
        /// captured signature.
        /// </summary>
        public virtual async Task AfterSignatureCaptureNavigateTo()
            => await NavPage.PopToProviderAsync<HomeViewModel>();

        public virtual async Task ClosePopup_Handler()
        {
            LogMessage($"{nameof(ClosePopup_Handler)} - start");

            // The event fires before the pop, so subscribers run while the modal is still on
            // screen.
            TryInvokeOnBeforeClosePopup();

            LogMessage($"{nameof(ClosePopup_Handler)} - popping {nameof(TransactionProcessedViewModel)} modal");
            await NavPage.PopProviderModalAsync(animated: true);
        }

        Command _closeTransactionProcessedPopup;

        /// <summary>
        /// Created lazily once and cached, so every binding receives the same Command instance.
        /// </summary>
        public Command CloseTransactionProcessedPopup
            => _closeTransactionProcessedPopup ?? (_closeTransactionProcessedPopup = new Command(async () =>
            {
                LogMessage($"{nameof(CloseTransactionProcessedPopup)} - invoking {nameof(ClosePopup_Handler)}");
                await ClosePopup_Handler();
            }));

        Command _openSignaturePageCommand;

        public Command OpenSignaturePageCommand
            => _openSignaturePageCommand ?? (_openSignaturePageCommand = new Command(async () =>
            {
                LogMessage($"{nameof(OpenSignaturePageCommand)} - start");

                // Both handlers are removed by UnhookFromSignature when either one fires.
                SignatureViewModel.CloseDirectly += OnSignaturePageClosedWithoutCapture;
                SignatureViewModel.CloseAfterCapture += OnSignatureCaptured;

                // This popup is popped before the signature page is presented;
                // OnSignaturePageClosedWithoutCapture pushes it back.
                await NavPage.PopProviderModalAsync(animated: true);

                // double.Parse uses the invariant culture and throws on blank or non-numeric
                // reference or amount values.
                await SignatureViewModel.Present(
                    double.Parse(Model.ReferenceNumber, CultureInfo.InvariantCulture), 
                    double.Parse(Model.AuthorizedAmount, CultureInfo.InvariantCulture));

                LogMessage($"{nameof(OpenSignaturePageCommand)} - end");
            }));

        async Task CloseSignaturePage()
        {
            LogMessage($"{nameof(CloseSignaturePage)} - popping signature page");
            await SignatureViewModel.Hide();
        }

        /// <summary>
        /// It is async void because it handles an event, so an exception thrown after an await does
        /// not reach the code that raised the event.
        /// </summary>
        async void OnSignaturePageClosedWithoutCapture()
        {
            LogMessage($"{nameof(OnSignaturePageClosedWithoutCapture)} - start");

            // Unsubscribing first keeps a later signature session from calling back into this
            // instance.
            UnhookFromSignature();

            // Resolved before the signature page closes, then pushed once the page is hidden and
            // the keyboard is closed.
            var thisPage = PageResolver.Resolve<TransactionProcessedViewModel>(this);

            await CloseSignaturePage();

            CloseKeyboard();

            await NavPage.PushProviderModalAsync(thisPage, animated: true);

            LogMessage($"{nameof(OnSignaturePageClosedWithoutCapture)} - end");
        }

        void UnhookFromSignature()
        {
            SignatureViewModel.CloseDirectly -= OnSignaturePageClosedWithoutCapture;
            SignatureViewModel.CloseAfterCapture -= OnSignatureCaptured;
        }

        async void OnSignatureCaptured()
        {
            LogMessage($"{nameof(OnSignatureCaptured)} - start");

            UnhookFromSignature();
            // The event is raised here because this path leaves through
            // AfterSignatureCaptureNavigateTo and never runs ClosePopup_Handler.
            TryInvokeOnBeforeClosePopup();

            LogMessage($"{nameof(OnSignatureCaptured)} - closing signature page");

            await CloseSignaturePage();

            LogMessage($"{nameof(OnSignatureCaptured)} - navigating to home screen");
            await AfterSignatureCaptureNavigateTo();

            LogMessage($"{nameof(OnSignatureCaptured)} - end");
        }

        void TryInvokeOnBeforeClosePopup()
        {
            // The event is null when nothing subscribed or after OnManagedDispose cleared it; in
            // that case only a log line is written.
            if (OnBeforeClosePopup != null)
            {
                LogMessage($"{nameof(TryInvokeOnBeforeClosePopup)} - invoking {nameof(OnBeforeClosePopup)}");
                OnBeforeClosePopup();
            }
            else
            {
                LogMessage($"{nameof(TryInvokeOnBeforeClosePopup)} - {nameof(OnBeforeClosePopup)} reference doesnt exist. No-op.");
            }
        }
    }
}
