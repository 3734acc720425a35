using System;

namespace BelviLix.Common;

internal class DeepLinkFastTimeoutProvider : IDeepLinkFastTimeoutProvider
{
    public int Timeout { get; } = (int)TimeSpan.FromSeconds(15).TotalMilliseconds;
}
