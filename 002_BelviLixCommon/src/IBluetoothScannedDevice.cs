namespace BelviLix.Common;

/// <summary>
/// A Bluetooth card reader found by a scan: the name shown, its advertised name and its identifier.
/// </summary>
public interface IBluetoothScannedDevice
{
    /// <summary>Whether the device is the one picked; a device a scan finds is not, until it is stored.</summary>
    bool IsSelected => false;
    string DisplayName { get; set; }
    string Name { get; }
    string Identifier { get; }
    // The identifier under the names the custom UI reads it by: the reader's address (Android), its UUID (iOS).
    string Address => Identifier;
    string UUID => Identifier;
    // The advertised name under the name the fast link's kickstarter reads it by.
    string PunchDeviceName => Name;
}
