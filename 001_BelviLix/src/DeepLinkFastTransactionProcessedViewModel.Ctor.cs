using System.Threading.Tasks;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's result screen over the fast link's amount and the deep link's signature;
    /// closed, it hands the transaction back to the link's redirect URL (its fetch), as the deep
    /// link's result screen does.
    /// </summary>
    public partial class DeepLinkFastTransactionProcessedViewModel
    {
        public override async Task ClosePopup_Handler()
        {
            await FetchTransactionAsync();
            await base.ClosePopup_Handler();
        }

        public DeepLinkFastTransactionProcessedViewModel(
            ITransactionService transactionService,
            DeepLinkFastChargeAmountViewModel chargeModel,
            DeepLinkSignatureViewModel signatureModel) : base(chargeModel, signatureModel, transactionService)
        {
        }
    }
}
