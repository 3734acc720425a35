namespace BelviLix
{
    /// <summary>
    /// Gives the fast deep link's screens the transaction arguments the link carries
    /// (DeepLinkFastKickstarter).
    /// </summary>
    public interface IKickstarterDeepLinkArgsProvider
    {
    }
}
