using BelviLix.Common;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's flow, made by its module (DeepLinkFastModule): a sale until the link says
    /// otherwise, over the app's field caches, the kickstarter and its arguments, and the reader.
    /// </summary>
    public partial class DeepLinkFastNewTransactionFlowViewModel
    {
        public DeepLinkFastNewTransactionFlowViewModel()
            : base(CommandType.CCSale, DIContainer.Instance.Resolve<ITransactionRequiredFieldsCache>(), DIContainer.Instance.Resolve<ITransactionCustomLabelsCache>())
        {
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            DeepLinkArgsProvider = DIContainer.Instance.Resolve<IKickstarterDeepLinkArgsProvider>();
            CardReaderManager = DIContainer.Instance.Resolve<IVP3300Manager>();
            Kickstarter.OnNewDeepLinkParameters += Kickstarter_OnNewDeepLinkParameters;
        }
    }
}
