using BelviLix.Domain.Args;

namespace BelviLix
{
    /// <summary>
    /// Gives the fast deep link's screens the transaction arguments the link carries
    /// (DeepLinkFastKickstarter).
    /// </summary>
    public interface IKickstarterDeepLinkArgsProvider
    {
        /// <summary>The link asks for no transaction: its screens go to the manual form.</summary>
        bool ShouldSkipTransactions { get; }

        /// <summary>The link's transaction arguments; false when no link is being performed.</summary>
        bool TryToProvideArgs(out IBaseTransactionArgs args);

        /// <summary>The link's transaction arguments for the screens that read the card (its base fields).</summary>
        IBaseTransactionArgs GetArgs(DeepLinkArgsTarget target);
    }
}
