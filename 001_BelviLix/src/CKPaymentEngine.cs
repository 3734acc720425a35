using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// Looks up a reference number by amount instead of submitting a charge.
    /// </summary>
    public class CKPaymentEngine : IPaymentEngine
    {
        public CKPaymentEngine()
        {
            OnApplicationTransactionCancellation += () =>{ _ = SendBaseTransactionCancellation();
            };
        }

        public async Task<ServiceResult<PETransaction>> SendTransactionAsync(IPaymentEngineTransactionArgs args)
        {
            var req = new CommonSearchRequest(Constants.WSDevelopToken,
                both: args.Amount);
            CommonSearchResponse<Tender> keys;
            try
            {
                keys = await CentralResourceManager.TransactionsRepository.SearchRefNum(req);
            }
            catch (System.Exception ex)
            {
                return ServiceResult<PETransaction>.Fail(new PETransaction(), ex.Message);
            }

            // A null response or a nonzero error code counts as failure. A null response gives a
            // null error message.
            if (!(keys is { ErrorCode: 0 }))
            {
                return ServiceResult<PETransaction>.Fail(new PETransaction(), keys?.ErrorMessage);
            }

            return ServiceResult<PETransaction>.Success(new PETransaction()
            {
                RefNum = keys.Response[0].RefNum
            });
        }

        public async Task<ServiceResult> SendBaseTransactionCancellation()
        {
            return new ServiceResult();
        }

        public event System.Action OnApplicationTransactionCancellation;
        public IPaymentEngineTransactionArgs PaymentEngineTransactionArgs { get; }
        public IPaymentEngineDeviceArgs PaymentEngineDeviceArgs { get; }
    }
}
