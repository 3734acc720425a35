/*
 * Implements the payment engine over a repository lookup instead of a payment device. A
 * transaction request searches the transactions repository by charge amount and returns the first
 * match's reference number in a service result. Cancellation succeeds at once, whether it comes
 * through CancelTransaction or through the cancellation event the constructor subscribes to, and
 * device initialization also succeeds without doing anything. A search that throws, or that
 * reports a non-zero error code, becomes a failure result carrying an empty transaction instead of
 * an exception.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Args;
using System;
using Color = System.Drawing.Color;
using System.Threading.Tasks;

namespace BelviLix
{
    public class CKPaymentEngine : IPaymentEngine
    {
        public CKPaymentEngine()
        {
            // The handler discards the returned task, so raising the event never waits for the
            // cancellation result.
            OnApplicationTransactionCancellation += () =>{ _ = SendBaseTransactionCancellation();
            };
        }

        public async Task<ServiceResult<PETransaction>> SendTransactionAsync(IPaymentEngineTransactionArgs args)
        {
            // The request carries the development token constant and the charge amount as the both
            // argument.
            var req = new CommonSearchRequest(Constants.WSDevelopToken,
                both: args.ChargeAmount);
            CommonSearchResponse<Tender> keys;
            try
            {
                // Any exception from the repository is caught below and returned as a failure
                // whose message is the exception's message.
                keys = await CentralResourceManager.TransactionsRepository.SearchRefNum(req);
            }
            catch (System.Exception ex)
            {
                return ServiceResult<PETransaction>.Failure(new PETransaction(), ex.Message);
            }

            // The property pattern fails for a null response as well as for any non-zero error
            // code; in the null case keys?.ErrorMessage passes a null message.
            if (!(keys is { ErrorCode: 0 }))
            {
                return ServiceResult<PETransaction>.Failure(new PETransaction(), keys?.ErrorMessage);
            }

            // A successful search is expected to hold at least one entry, and only the first
            // entry's reference number is returned.
            return ServiceResult<PETransaction>.Success(new PETransaction()
            {
                ReferenceNumber = keys.Response[0].RefNum
            });
        }

        public async Task<ServiceResult> SendBaseTransactionCancellation()
        {
            return ServiceResult.Success();
        }

        public event System.Action OnApplicationTransactionCancellation;

        /// <summary>
        /// The engine's calls over the lookup: a transaction is looked up, a cancellation sent,
        /// and there is no device to set up.
        /// </summary>
        public Task<ServiceResult<PETransaction>> StartSilentOutOfScope(Guid transactionId, CommandType command, IPaymentEngineTransactionArgs args,
            Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus) => SendTransactionAsync(args);

        public Task CancelTransaction() => SendBaseTransactionCancellation();

        /// <summary>
        /// Always completes with success; the arguments and listeners are not read.
        /// </summary>
        public Task<ServiceResult> InitializeDevice(Guid requestId, IPaymentEngineDeviceArgs args,
            Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus) => Task.FromResult(ServiceResult.Success());
        public IPaymentEngineTransactionArgs PaymentEngineTransactionArgs { get; }
        public IPaymentEngineDeviceArgs PaymentEngineDeviceArgs { get; }
    }
}
