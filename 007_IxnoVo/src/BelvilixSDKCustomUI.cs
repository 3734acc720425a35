/*
 * Exposes a custom-UI card reader API to Objective-C by forwarding each exported method, with no
 * checks or state of its own, to one ICustomUIManageriOS held for the object's lifetime. Scan
 * results do not come back through these methods; they arrive as NSNotificationCenter posts under
 * the two exported tag names, which the IxnoVo notification handlers must match exactly.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using IxnoVo;
using Foundation;

[Register("BelvilixSDKCustomUI")]
[Preserve(AllMembers = true)]
public class BelvilixSDKCustomUI : NSObject
{
    /// <summary>
    /// Stores the manager that every forwarding call uses; it is set once here and never replaced.
    /// </summary>
    internal BelvilixSDKCustomUI(ICustomUIManageriOS customUIManager)
    {
        CustomUIManager = customUIManager;
    }

    /// <summary>
    /// For the BLE and USB wrappers, which native code creates itself: the manager comes from the bridge.
    /// </summary>
    protected BelvilixSDKCustomUI() : this(BelvilixSDK.CustomUIManager())
    {
    }

    /// <summary>
    /// Lets subclasses reach the private manager without being able to replace it.
    /// </summary>
    protected ICustomUIManageriOS CustomUIManagerBase => CustomUIManager;

    /// <summary>
    /// Observers subscribe with this name to get one notification per device found;
    /// BelvilixSDKCustomUIScannedDeviceHandler posts under the same literal, so changing one means
    /// changing both.
    /// </summary>
    [Export("customUI_scannedDevice_Subscription_NSNotificationCenterName")]
    public static string ScannedDeviceCallbackTag { get; } = "customUI_scannedDevice_Subscription_NSNotificationCenterName";

    /// <summary>
    /// Must stay equal to the constant in BelvilixSDKCustomUIScanCompletedHandler, or observers
    /// stop receiving scan results.
    /// </summary>
    [Export("customUI_scanCompleted_Subscription_NSNotificationCenterName")]
    public static string ScanCompletedCallbackTag { get; } = "customUI_scanCompleted_Subscription_NSNotificationCenterName";

    private ICustomUIManageriOS CustomUIManager { get; }

    /// <summary>
    /// Disposes the manager shared by all forwarding methods; later calls on this object still
    /// reach that same disposed instance.
    /// </summary>
    [Export("destroy")]
    public void Destroy()
    {
        CustomUIManager.Dispose();
    }

    /// <summary>
    /// timeout is passed on unchanged, so its unit and any range check belong to the manager.
    /// </summary>
    [Export("startScanningWithTimeout:")]
    public void StartScanning(int timeout)
    {
        CustomUIManager.StartScanning(timeout);
    }

    [Export("stopScanning")]
    public void StopScanning()
    {
        CustomUIManager.StopScanning();
    }

    [Export("connectWithName:")]
    public void ConnectWithName(string name)
    {
        CustomUIManager.ConnectWithName(name);
    }

    [Export("connectWithUUID:")]
    public void ConnectWithUUID(string uuid)
    {
        CustomUIManager.ConnectWithUUID(uuid);
    }

    [Export("disconnectFromCurrentDevice")]
    public void DisconnectFromCurrentDevice()
    {
        CustomUIManager.DisconnectFromCurrentDevice();
    }

    [Export("startTransactionWithArgs:")]
    public void StartTransaction(TransactionParameters args)
    {
        CustomUIManager.StartTransaction(args);
    }

    [Export("cancelTransaction")]
    public void CancelTransaction()
    {
        CustomUIManager.CancelTransaction();
    }
}
