/*
 * Carries one scanned device's display name, name and identifier to Objective-C observers, built
 * from an IBluetoothScannedDevice by BluetoothScanCallback. Values are stored as given, with no
 * check for null or empty strings, and the public setters let any holder change them after the
 * notification is posted.
 */
using System.Diagnostics;
using BelviLix.Common;
using IxnoVo;
using Foundation;

[Register("BelvilixSDKCustomUIScannedDevice")]
[Preserve(AllMembers = true)]
public class BelvilixSDKCustomUIScannedDevice : NSObjectBase, IBluetoothScannedDevice
{
    internal BelvilixSDKCustomUIScannedDevice(string displayName, string name, string identifier) : base()
    {
        DisplayName = displayName;
        Name = name;
        Identifier = identifier;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string displayNameValue;

    public string DisplayName
    {
        get { return displayNameValue; }
        set { displayNameValue = value; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string nameValue;

    public string Name
    {
        get { return nameValue; }
        set { nameValue = value; }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string identifierValue;

    public string Identifier
    {
        get { return identifierValue; }
        set { identifierValue = value; }
    }
}
