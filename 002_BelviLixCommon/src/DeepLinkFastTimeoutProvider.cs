/*
 * Supplies a fixed timeout of fifteen seconds, 15000 milliseconds.
 */
using System;

namespace BelviLix.Common;

public partial class DeepLinkFastTimeoutProvider : IDeepLinkFastTimeoutProvider
{
    public int Timeout { get; } = (int)TimeSpan.FromSeconds(15).TotalMilliseconds;
}
