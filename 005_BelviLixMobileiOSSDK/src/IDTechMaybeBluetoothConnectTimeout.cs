using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK;

/// <summary>The app's Bluetooth connect wait for the IDTech reader managers: as long as the reader's own connect (VP3300DirectSettings, 45 seconds).</summary>
public class IDTechMaybeBluetoothConnectTimeout : IIDTechMaybeBluetoothConnectTimeout
{
    public int BluetoothTimeoutSeconds { get; } = 45;
}
