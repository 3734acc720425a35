using BelviLix.Common;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's flow, made by its module (DeepLinkFastModule): a sale until the link says
    /// otherwise, with no required fields or custom labels loaded (the domain's empty caches), over
    /// the kickstarter and its arguments, and the reader.
    /// </summary>
    public partial class DeepLinkFastNewTransactionFlowViewModel
    {
        public DeepLinkFastNewTransactionFlowViewModel()
            : base(CommandType.CCSale, new NothingRequiredCache(), new NoCustomLabelsCache())
        {
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            DeepLinkArgsProvider = DIContainer.Instance.Resolve<IKickstarterDeepLinkArgsProvider>();
            CardReaderManager = DIContainer.Instance.Resolve<IVP3300Manager>();
            Kickstarter.OnNewDeepLinkParameters += Kickstarter_OnNewDeepLinkParameters;
        }
    }
}
