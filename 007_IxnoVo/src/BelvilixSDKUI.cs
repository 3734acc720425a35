/*
 * Exports the SDK-driven UI to Objective-C: three write-only static flags set BelvilixUISettings
 * values, and destroy hands teardown to DestroyOutOfScope. It also keeps the client's top view
 * controller, a lifecycle object and two observer tokens for background and terminate events, all
 * reachable only internally.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using BelviLix.Common;
using BelviLix.Common.iOS.MobileSDKiOS;
using Foundation;
using Xamarin.Forms;
using UIKit;

[Register("BelvilixSDKUI")]
[Preserve(AllMembers = true)]
public partial class BelvilixSDKUI : NSObjectBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private UIViewController topViewController;

    /// <summary>
    /// Write-only: the controller is stored for internal use and cannot be read back through this
    /// property.
    /// </summary>
    internal UIViewController clientTopViewController
    {
        set { topViewController = value; }
    }

    internal ISDKOutOfScopeUILifecycle lifecycle;

    /// <summary>
    /// readonly and not assigned in this body, so it can only be set while the object is being
    /// constructed.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly NSObject didEnterBackgroundObserver;

    internal NSObject DidEnterBackgroundObserver { get { return didEnterBackgroundObserver; } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly NSObject willTerminateObserver;

    internal NSObject WillTerminateObserver { get { return willTerminateObserver; } }

    /// <summary>
    /// Static, so setting it changes BelvilixUISettings for every instance, not just one.
    /// </summary>
    [Export("EnableDeviceInsertSwipeTap")]
    public static bool EnableDeviceInsertSwipeTap
    {
        set { BelvilixUISettings.EnableDeviceInsertSwipeTap = value; }
    }

    [Export("EnableKeyedEntry")]
    public static bool EnableKeyedEntry
    {
        set { BelvilixUISettings.EnableKeyedEntry = value; }
    }

    [Export("CloseSDKUIOnProcessedTransaction")]
    public static bool CloseSDKUIOnProcessedTransaction
    {
        set { BelvilixUISettings.CloseSDKUIOnProcessedTransaction = value; }
    }

    [Export("destroy")]
    public void Destroy()
    {
        DestroyOutOfScope();
    }
}
