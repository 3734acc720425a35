/*
 * Holds the display name, name, platform identifier and selection flag of a scanned Bluetooth card
 * reader. Its values are either copied from another IBluetoothScannedDevice or derived from a
 * serial number.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class BluetoothSettingsDevice : IBluetoothScannedDevice
{
    private const string Prefix = "IDTECH-VP3300-";

    #region Fields
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string? _displayName;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string? _name;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string? _identifier;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool _isSelected;
    #endregion
    #region Contructor

    public BluetoothSettingsDevice()
    {
    }

    /// <summary>
    /// Copies all four interface values, so the source device must not be null.
    /// </summary>
    public BluetoothSettingsDevice(IBluetoothScannedDevice device)
    {
        DisplayName = device.DisplayName;
        Name = device.Name;
        Identifier = device.Identifier;
        IsSelected = device.IsSelected;
    }
    #endregion

    #region Properties
    public string? DisplayName
    {
        get => _displayName;
        set
        {
            _displayName = value;
        }
    }

    /// <summary>
    /// Name of the Bluetooth device.
    /// </summary>
    public string? Name
    {
        get => _name;
        set
        {
            _name = value;
        }
    }

    /// <summary>
    /// A platform dependent unique identifier of the Bluetooth device.
    /// </summary>
    public string? Identifier
    {
        get => _identifier;
        set
        {
            _identifier = value;
        }
    }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            _isSelected = value;
        }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Both names get the same value: serial 1234 gives "IDTECH-VP3300-1234", and a negative serial
    /// keeps its sign, as in "IDTECH-VP3300--5".
    /// </summary>
    internal void SetNameWithSerialNumber(int serialNumber) =>
        DisplayName = Name = Prefix + serialNumber;

    #endregion
}
