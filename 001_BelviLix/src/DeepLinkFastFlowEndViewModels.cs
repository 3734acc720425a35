namespace BelviLix
{
    /// <summary>
    /// The fast link's screen for a flow that was refused (DeepLinkFastModule registers it; nothing
    /// opens it).
    /// </summary>
    public class DeepLinkFastRejectedFlowViewModel : BaseViewModel
    {
    }

    /// <summary>
    /// The fast link's screen once its work is done (DeepLinkFastModule registers it; nothing opens
    /// it).
    /// </summary>
    public class DeepLinkFastDoneViewModel : BaseViewModel
    {
    }
}
