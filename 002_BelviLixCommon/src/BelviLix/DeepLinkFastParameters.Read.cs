using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// The link's parameters as the fast link's screens read them: the transaction fields the link
    /// carries (set as DeepLinkCreateArgs).
    /// </summary>
    public partial class DeepLinkFastParameters
    {
        public IDeepLinkCardNumberTransactionArgs AdditionalData => deepLinkCreateArgs;
    }
}
