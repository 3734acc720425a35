using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Services;
using Color = System.Drawing.Color;

namespace BelviLix
{
    /// <summary>
    /// The terminal sale of the payment-engine screen: the selected network terminal is asked to
    /// take the card for the amount typed, its status texts show on the screen, and the sale's
    /// result is shown when the terminal answers.
    /// </summary>
    public partial class AppPESwipeViewModel
    {
        /// <summary>
        /// How long the cancel overlay may show, in milliseconds.
        /// </summary>
        const int Timeout = 30000;

        ICreditCardTransactionArgs typedArgs;
        TransactionCollector transactionCollector;

        public AppPESwipeViewModel(IPaymentEngine paymentEngine,
                                   ITransactionService transactionService,
                                   PEDevice peDevice,
                                   AppFlow flow,
                                   ChargeAmountViewModel chargeAmountModel,
                                   TransactionProcessedViewModel processedViewModel,
                                   AdvancedOptionsViewModel advancedOptionsViewModel)
        {
            this.paymentEngine = paymentEngine;
            this.transactionService = transactionService;
            PEDevice = peDevice;
            Flow = flow;
            _processedViewModel = processedViewModel;
            AdvancedOptionsViewModel = advancedOptionsViewModel;
            ChargeAmountModel = chargeAmountModel;

            typedArgs = (ICreditCardTransactionArgs)TransactionArgumentsFactory.Construct(flow);

            paymentEngine.OnApplicationTransactionCancellation += PaymentEngine_OnApplicationTransactionCancellation;
        }

        bool HasValidChargeAmount() => _chargeAmountModel != null && _chargeAmountModel.ChargeAmount > 0;

        /// <summary>
        /// A sale needs a terminal and an amount.
        /// </summary>
        bool IsValid => PEDevice != null && HasValidChargeAmount();

        /// <summary>
        /// What the terminal is asked for: the sale of the amount on the selected terminal.
        /// </summary>
        Task<ServiceResult<PETransactionRequest>> ResolveCorePETransactionCreatorService()
        {
            if (PEDevice == null)
                return Task.FromResult(ServiceResult<PETransactionRequest>.Failure(ServiceError.FromMessage("No payment terminal is selected.")));
            if (!HasValidChargeAmount())
                return Task.FromResult(ServiceResult<PETransactionRequest>.Failure(ServiceError.FromMessage("Enter an amount.")));
            typedArgs.SetTotalAmount(_chargeAmountModel.ChargeAmount);
            typedArgs.RecalculateTotalValues();
            return Task.FromResult(ServiceResult<PETransactionRequest>.Success(new PETransactionRequest()));
        }

        /// <summary>
        /// Sends the sale to the terminal and returns its request id; the result is shown when
        /// the terminal answers.
        /// </summary>
        Guid StartTransaction(PETransactionRequest request)
        {
            var requestId = Guid.NewGuid();
            var args = request.CreditCardTransactionArgs;
            args.IPAddress = PEDevice.IPAddress?.ToString();
            args.Port = PEDevice.Port;
            args.Device = PEDevice.Name;
            WorkingOnTransaction = true;
            transactionCollector = new TransactionCollector();
            _ = CollectAsync(requestId, args, transactionCollector);
            return requestId;
        }

        async Task CollectAsync(Guid requestId, ICreditCardTransactionArgs args, TransactionCollector collector)
        {
            var sale = paymentEngine.StartSilentOutOfScope(requestId, CommandType.CCSale, args, DeviceStatusResponse, TransactionStatusResponse);
            var result = await Task.WhenAny(sale, collector.Rejected) == sale ? await sale : null;
            if (collector != transactionCollector)
                return;
            transactionCollector = null;
            WorkingOnTransaction = false;

            if (result != null && result.IsSuccess)
                await DisplaySuccessfullResultPopup("Transaction approved", result.Data?.ReferenceNumber);
            else
                await DisplayErrorResultPopup(result?.ErrorMessage?.Message ?? collector.RejectReason, result?.Data?.ReferenceNumber);
        }

        /// <summary>
        /// The terminal's transaction status; a status for another request is ignored, and none
        /// (null) ends the busy state.
        /// </summary>
        Task Handled_PaymentEngine_OnPaymentEngineTransactionStatusResponse(Guid transactionId, string message, Color color)
        {
            if (message == null)
            {
                WorkingOnTransaction = false;
                return Task.CompletedTask;
            }
            if (transactionId == _currentPETransaction || _currentPETransaction == Guid.Empty)
                ConstructCardReaderMessage(message);
            return Task.CompletedTask;
        }

        static void CrossLoadingThing(string text, int timeout) => UserDialogs.Instance.ShowLoading(text);

        /// <summary>
        /// The sale being waited for; rejecting it ends the wait with the reason.
        /// </summary>
        class TransactionCollector
        {
            readonly TaskCompletionSource<bool> rejected = new TaskCompletionSource<bool>();

            public Task Rejected => rejected.Task;

            public string RejectReason { get; private set; }

            public void Reject(string reason)
            {
                RejectReason = reason;
                rejected.TrySetResult(true);
            }
        }
    }

    /// <summary>
    /// A sale as a payment-engine terminal is asked for it.
    /// </summary>
    public class PETransactionRequest
    {
        public PEDeviceType DeviceType { get; set; }
        public string Key { get; set; }
        public ICreditCardTransactionArgs CreditCardTransactionArgs { get; set; }
    }

    /// <summary>
    /// The terminal models the payment engine drives.
    /// </summary>
    public enum PEDeviceType
    {
        VP100
    }

    /// <summary>
    /// The errors of the app's screens, in its log.
    /// </summary>
    public static class BelviLixLogger
    {
        public static void e(Exception ex) => DIContainer.Instance.Resolve<ILogger>().LogError(ex);
    }
}
