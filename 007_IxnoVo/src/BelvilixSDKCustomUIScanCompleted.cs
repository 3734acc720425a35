/*
 * Holds the device array posted with a scan-completed notification; the array is set internally
 * and has no managed getter.
 */
using System.Diagnostics;
using IxnoVo;
using Foundation;

[Register("BelvilixSDKCustomUIScanCompleted")]
[Preserve(AllMembers = true)]
public class BelvilixSDKCustomUIScanCompleted : NSObject
{
    public BelvilixSDKCustomUIScanCompleted() : base() { }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private NSArray scannedDevices;

    internal NSArray ScannedDevices
    {
        set { scannedDevices = value; }
    }
}
