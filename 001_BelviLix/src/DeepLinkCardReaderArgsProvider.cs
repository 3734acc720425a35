using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The fast link's arguments for its card-reader screens (DeepLinkFastModule): the ones the
    /// kickstarter holds of the link it performs.
    /// </summary>
    public class DeepLinkCardReaderArgsProvider : IKickstarterDeepLinkArgsProvider
    {
        public const string CardReaderArgsKey = "card-reader-args";

        private readonly string key;

        public DeepLinkCardReaderArgsProvider(string key)
        {
            this.key = key;
        }

        private static IKickstarterDeepLinkArgsProvider Kickstarter => (IKickstarterDeepLinkArgsProvider)DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();

        public bool ShouldSkipTransactions => Kickstarter.ShouldSkipTransactions;

        public bool TryToProvideArgs(out IBaseTransactionArgs args) => Kickstarter.TryToProvideArgs(out args);

        public IBaseTransactionArgs GetArgs(DeepLinkArgsTarget target) => Kickstarter.GetArgs(target);
    }
}
