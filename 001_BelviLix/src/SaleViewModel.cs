/*
 * Sets up the new-transaction form on top of the shared base view model. It picks the process
 * button's text from the transaction type and lets an opener replace the back action. When an SDK
 * callback is given, each processed transaction or failure is reported to it before the base
 * handling runs. Every base dependency is passed through unchanged, along with the optional
 * creation arguments, process type and form visibility.
 */
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The new-transaction form of the app (from HomeViewModel, or the first screen) and of the
    /// SDK's visual request. With an SDK callback, each result is also handed to the vendor.
    /// </summary>
    public class SaleViewModel : BaseNewTransactionViewModel
    {
        private readonly ISDKTransactionCallback sdkCallback;

        public SaleViewModel(TransactionProcessedViewModel processedViewModel,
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
                             NewTransactionFormVisibilityType formVisibilityType = NewTransactionFormVisibilityType.None,
                             ISDKTransactionCallback sdkCallback = null)
            : base(processedViewModel,
                   chargeViewModel,
                   advancedOptionsViewModel,
                   cardReaderViewModel,
                   cardReadingViewModel,
                   cardReaderManager,
                   lookupService,
                   principalService,
                   transactionService,
                   settingsService,
                   defaultNewTransactionScreenService,
                   currencyService,
                   createArgs: createArgs,
                   processingType: processingType,
                   formVisibilityType: formVisibilityType)
        {
            // May stay null; each use goes through a null-conditional call, so the form then
            // behaves as a plain app screen.
            this.sdkCallback = sdkCallback;
        }

        /// <summary>
        /// A back action the opener gives, run on the back button in place of the default.
        /// </summary>
        public Func<Task> BackFunctionality { get; set; }

        /// <summary>
        /// Without a BackFunctionality the base decides. With one, its task is started but not
        /// awaited, and true is returned at once.
        /// </summary>
        public override bool OnBackButtonClick()
        {
            if (BackFunctionality == null)
                return base.OnBackButtonClick();
            BackFunctionality();
            return true;
        }

        internal override string ProcessTransactionText
        {
            get
            {
                // Credit, AuthOnly, Capture, GiftIssue and GiftRedeem each get their own label;
                // Charge and any other type fall to "Process Payment".
                switch (Type)
                {
                    case TransactionProcessType.Credit: return "Process Refund";
                    case TransactionProcessType.AuthOnly: return "Process Authorization";
                    case TransactionProcessType.Capture: return "Process Capture";
                    case TransactionProcessType.GiftIssue: return "Issue Gift";
                    case TransactionProcessType.GiftRedeem: return "Redeem Gift";
                    default: return "Process Payment";
                }
            }
        }

        protected override Task OnTransactionProcessed(Transaction transaction)
        {
            // The vendor hears of the transaction before the base handling runs, and the base's
            // task is returned so the caller still awaits it.
            sdkCallback?.OnTransaction(transaction);
            return base.OnTransactionProcessed(transaction);
        }

        protected override Task<bool> OnTransactionProcessingFailure(object processedTransaction, string message)
        {
            // Only the message goes to the vendor; the second argument is always null here.
            sdkCallback?.OnTransactionError(message, null);
            return base.OnTransactionProcessingFailure(processedTransaction, message);
        }
    }
}
