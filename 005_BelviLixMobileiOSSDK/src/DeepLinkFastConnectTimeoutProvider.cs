/*
 * Supplies a Bluetooth connect timeout fixed at one second.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK;

public class DeepLinkFastConnectTimeoutProvider : IIDTechMaybeBluetoothConnectTimeout
{
    /// <inheritdoc/>
    public int BluetoothTimeoutSeconds { get; } = 1;
}
