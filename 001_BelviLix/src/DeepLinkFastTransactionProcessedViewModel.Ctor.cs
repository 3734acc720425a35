using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's result screen over the fast link's amount and the deep link's signature.
    /// </summary>
    public partial class DeepLinkFastTransactionProcessedViewModel
    {
        public DeepLinkFastTransactionProcessedViewModel(
            ITransactionService transactionService,
            DeepLinkFastChargeAmountViewModel chargeModel,
            DeepLinkSignatureViewModel signatureModel) : base(chargeModel, signatureModel, transactionService)
        {
        }
    }
}
