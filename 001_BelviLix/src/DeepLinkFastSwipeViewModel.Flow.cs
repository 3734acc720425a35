using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The fast link's swipe screen: what its base asks of it and no file gives.
    /// </summary>
    public partial class DeepLinkFastSwipeViewModel
    {
        /// <summary>
        /// The start button: the transaction on the reader connected, once the reader has reported
        /// in; until then it kickstarts the reader.
        /// </summary>
        protected override Task StartTransactionFlowAsync() => transactionStartWork?.Invoke() ?? Kickstarter.BeginKickstart();

        protected override int ComputeTransactionTimeout() => (int)DeepLinkFastTimeoutProvider.TimeoutTicks.TotalSeconds;
    }
}
