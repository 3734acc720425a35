/*
 * Holds the display name, name and identifier of one scanned Bluetooth device. The constructor
 * copies its three arguments in order. DisplayName stays publicly settable, while Name and
 * Identifier can be set only from this class or derived classes.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class BluetoothScannedDevice : IBluetoothScannedDevice
{
    public string DisplayName { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; protected set; }
    public string Identifier { [MethodImpl(MethodImplOptions.NoInlining)] get; protected set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BluetoothScannedDevice(string _displayName, string _name, string _identifier)
    {
        DisplayName = _displayName;
        Name = _name;
        Identifier = _identifier;
    }
}
