using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// What a flow opened by a link calls on its base (DeepLinkFastNewTransactionFlowViewModel): the
    /// link's transaction becomes the flow's, and its card or manual form opens (the flow's own
    /// OpenSwipeAsync and OpenManualImplementationAsync).
    /// </summary>
    public abstract partial class AbstractNewTransactionFlow
    {
        /// <summary>How the flow's transaction stands, and its error, for the screens that read the card.</summary>
        public UIFlowState State { get; protected set; }

        public string ErrorText { get; protected set; }

        /// <summary>The command the link's arguments ask for.</summary>
        protected CommandType transactionType;

        protected void Kickstarter_OnNewDeepLinkParameters(DeepLinkFastParameters parameters)
        {
            if (parameters.ToInternalArgs().TransactionType != CommandType.None)
                SelectedProcessType = parameters.ToInternalArgs().TransactionType;
        }

        protected Task OpenThisPopupFromCardReadingAsync(IBaseTransactionArgs args) => OpenSwipeAsync();

        protected Task OpenThisPopupFromManualPaymentAsync(IBaseTransactionArgs args) => OpenManualImplementationAsync();
    }
}
