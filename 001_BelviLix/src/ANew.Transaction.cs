/*
 * Serves as the base for screens that take a charge or refund: it pairs an amount-entry model with
 * a transaction flow, follows the flow's selected process type, and runs a service call through
 * ProcessTransactionRequest. That method flags processing and runs the call through
 * CheckInternetConnectionForAction, then HandleTransactionResult picks the transaction out of the
 * result, applies merchant and token checks, shows the processed popup and saves non-void
 * transactions. The instance subscribes to TransactionProcessedPopup events and the flow's
 * PropertyChanged, and OnManagedDispose closes the popup and removes those handlers.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;

using Xamarin.Forms;

using PropertyChanged;

using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Domain.Models;
using BelviLix.Domain.Enums;
using BelviLix.Domain.Args;

using Autofac;

namespace BelviLix
{
    public abstract partial class AbstractNewTransactionViewModel : BaseViewModel
    {
        private bool processingTransaction;
        private IChargeAmountViewModel chargeAmountModel;
        private readonly AbstractNewTransactionFlow flow;
        private TransactionProcessedViewModel _processedViewModel;

        #region Abstract

        public abstract bool ShowMinus { get; }

        #endregion
        #region Can / Virtual

        public override bool WillHandleContetViewLifecycle => false;

        public virtual bool IsEdit => false;

        protected virtual void OnSelectedCommandChange() { }

        protected virtual void OnTotalAmountChanged() { }

        protected virtual bool ShowTabbar { get => true; }
        protected virtual void BeforeClose_TransactionProcessedPopup_Cleanup() { }
        #endregion

        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver off this property, since the setter raises
        /// its own notifications, including one for ProcessPaymentText. The lazily made default
        /// goes through the setter, so that first read also notifies.
        /// </summary>
        [DoNotNotify]
        public IChargeAmountViewModel ChargeAmountModel
        {
            // A screen made without a charge model (AbstractVP3300ViewModel) gets the plain amount entry.
            get => chargeAmountModel ?? (ChargeAmountModel = new ChargeAmountViewModel());
            set
            {
                if (chargeAmountModel != value)
                {
                    chargeAmountModel = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(ProcessPaymentText));
                }
            }
        }

        public AbstractNewTransactionFlow Flow => flow;

        /// <summary>
        /// Read straight from the flow, so it follows every change of the flow's
        /// SelectedProcessType.
        /// </summary>
        public CommandType Type => Flow.SelectedProcessType;

        public string ChargeAmountTitle { get; }

        /// <summary>
        /// Set by a screen made without a flow (the fast link's swipe screen) once its constructor has it.
        /// </summary>
        protected TransactionProcessedViewModel ProcessedViewModel { get => _processedViewModel; set => _processedViewModel = value; }

        #region Init

        public AbstractNewTransactionViewModel(AbstractNewTransactionFlow flow, IChargeAmountViewModel chargeAmountViewModel,
            TransactionProcessedViewModel processedViewModel)
        {
            this.flow = flow;

            // Paired with the removal in OnManagedDispose; while attached, the flow holds a
            // reference to this instance through the handler.
            flow.PropertyChanged += Flow_PropertyChanged;

            ChargeAmountModel = chargeAmountViewModel;
            _processedViewModel = processedViewModel;

            // The title is fixed at construction from the app state; a later change to IsAdd does
            // not update it.
            if (App.AppState.IsAdd)
            {
                ChargeAmountTitle = Localization.Charge;
            }
            else
            {
                ChargeAmountTitle = Localization.Refund;
            }

            // Removed again in OnManagedDispose; OnAfterClose is added later, in
            // HandleTransactionResult, and removed there too.
            TransactionProcessedPopup.OnBeforeClose += TransactionProcessedPopup_OnBeforeClose;
        }

        /// <summary>
        /// async void: the popup close is awaited first, then the cleanup hook runs, and only after
        /// that are the popup and flow handlers removed, so they stay attached while the close
        /// runs.
        /// </summary>
        public async override void OnManagedDispose()
        {
            await TransactionProcessedPopup.ClosePopup(AnimationType.NewTransaction_Processed_ToApp);

            BeforeClose_TransactionProcessedPopup_Cleanup();

            TransactionProcessedPopup.OnBeforeClose -= TransactionProcessedPopup_OnBeforeClose;
            TransactionProcessedPopup.OnAfterClose -= TransactionProcessedPopup_OnAfterClose;

            flow.PropertyChanged -= Flow_PropertyChanged;
        }

        private void TransactionProcessedPopup_OnBeforeClose()
        {
            // Whenever the processed popup starts to close, the base BackActionAsync runs if it is
            // set; with none set, nothing happens.
            base.BackActionAsync?.Invoke();
        }

        protected virtual void TransactionProcessedPopup_OnAfterClose()
        {

        }

        private void Flow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to SelectedProcessType reach the OnSelectedCommandChange hook; other
            // flow properties are ignored.
            if (e.PropertyName == nameof(flow.SelectedProcessType))
            {
                OnSelectedCommandChange();
            }
        }

        #endregion

        #region Transaction Processing

        /// <summary>
        /// Write-only; the setter compares first, so writing the same value again raises no
        /// notification.
        /// </summary>
        public bool ProcessingTransaction
        {
            set
            {
                if (processingTransaction != value)
                {
                    processingTransaction = value;
                    OnPropertyChanged();
                }
            }
        }

        protected async Task ProcessTransactionRequest<U>(
                CommandType commandType,
                Func<U, Amount> amountProducer,
                Func<Task<ServiceResult<U>>> serviceMethodToExecute,
                Func<U, U> serviceMethodResultCustomLogic = null
            ) where U : Transaction
        {
            // Set before the call and reset after the try/catch, so it returns to false whether
            // the request succeeds, fails or throws.
            ProcessingTransaction = true;

            try
            {
                // The message depends on whether custom result logic was given: none gives the
                // internet check text, some gives the authorization text.
                var serviceResult = await AppCoreUtils.CheckInternetConnectionForAction(
                    serviceMethodResultCustomLogic == null ? Localization.Checking_for_Internet : Localization.Creating_Authorization,
                    -1,
                    async () => await serviceMethodToExecute());

                await HandleTransactionResult(serviceResult, serviceMethodResultCustomLogic, commandType, amountProducer);
            }
            catch (Exception error)
            {
                // Any exception from the call or from result handling is tracked here and not
                // rethrown, so callers awaiting this method see it complete normally.
                DIContainer.Instance.Resolve<ITransactionService>().TrackTransactionError(error);
            }

            ProcessingTransaction = false;
        }

        private async Task HandleTransactionResult<U>(
                ServiceResult<U> serviceResult,
                Func<U, U> serviceMethodResultCustomLogic,
                CommandType commandType,
                Func<U, Amount> amountProducer
            ) where U : Transaction
        {
            // as binds tighter than ??, so this is Data, or else the transaction attached to the
            // exception when it is of type U; a cause of another type gives null.
            var tr = serviceResult.Data ?? serviceResult.BasicExceptionThrown?.Cause_ServiceTransaction as U;

            // A POS transaction from a merchant other than the connected one, or any other result
            // (null included) while the operations token is invalid, gets an exception set on the
            // result; both checks run before Ok is read.
            if (tr is IPOSTransaction posTransaction)
            {
                if (posTransaction.MerchantID != App.AppState.ConnectedMerchantId)
                {
                    serviceResult.BasicExceptionThrown = new BasicException(Localization.UnableToPOST_OtherMID);
                }
            }
            else
            {
                if (!App.AppState.IsOperationsTokenValid)
                {
                    serviceResult.BasicExceptionThrown = new BasicException(Localization.NotProcessed_InvalidOperationsToken);
                }
            }

            if (serviceResult.Ok)
            {
                if (tr != null)
                {
                    // Custom logic, when given, replaces the transaction, and the replacement is
                    // written back into the result before it is shown and saved.
                    tr = serviceMethodResultCustomLogic == null ? tr : serviceMethodResultCustomLogic(tr);

                    serviceResult.Data = tr;

                    await ProcessedViewModel.IsPOST_Async(tr);
                    await TransactionProcessedPopup.Setup(commandType, _processedViewModel);
                    // The handler is detached first so that this instance stays subscribed only once.
                    TransactionProcessedPopup.OnAfterClose -= TransactionProcessedPopup_OnAfterClose;
                    TransactionProcessedPopup.OnAfterClose += TransactionProcessedPopup_OnAfterClose;

                    // Voids are shown in the popup but not saved; any other command saves the
                    // transaction with the amount amountProducer derives from the final
                    // transaction.
                    if (commandType != CommandType.Void)
                    {
                        await DIContainer.Instance.Resolve<ITransactionService>().SaveTransactionAsync(tr, amountProducer(tr));
                    }
                }
            }
            else
            {
                // A failed result goes to the shared error-case handling; no popup is shown and
                // nothing is saved.
                BasicExceptionCases.ProcessingErrorCases(serviceResult.Error);
            }
        }

        #endregion
    }
}
