/*
 * Specializes the signature view model for deep-link charges by requiring a deep-link charge
 * amount model.
 */
using BelviLix.Domain.Services;

namespace BelviLix
{
    public class DeepLinkSignatureViewModel : SignatureViewModel
    {
        #region Constructor

        /// <summary>
        /// Adds no logic; both dependencies go straight to the base constructor.
        /// </summary>
        public DeepLinkSignatureViewModel(ITransactionService transactionService, DeepLinkChargeAmountViewModel chargeAmountModel) : base(transactionService, chargeAmountModel)
        {
        }
        #endregion
    }
}
