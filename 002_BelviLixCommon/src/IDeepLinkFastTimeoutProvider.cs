namespace BelviLix.Common;

/// <summary>
/// How long the fast deep link waits for its card reader (DeepLinkFastTimeoutProvider).
/// </summary>
public interface IDeepLinkFastTimeoutProvider
{
    int Timeout { get; }
}
