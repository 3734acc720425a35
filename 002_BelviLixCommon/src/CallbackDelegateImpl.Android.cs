/*
 * Defines two classes of card reader callback codes. CallbackDelegateImpl exposes the general
 * scan, connection, transaction and error codes of ISDKCardReaderCallbackType.
 * AndroidCallbackDelegateImpl adds Android codes for permissions, location services, USB and
 * card-read mode mismatches. Each class exposes a static Instance property backed by its own
 * private static field. Neither constructor is public, so outside code cannot create either class
 * with new.
 */
using BelviLix.SDK;
using global::Android.Runtime;
using Microsoft.Maui.LifecycleEvents;

using System.Runtime.CompilerServices;

namespace BelviLix.Common;

public class CallbackDelegateImpl : ISDKCardReaderCallbackType
{
    /// <summary>
    /// Instance returns whatever this field holds; it is typed as the interface, not as the class.
    /// </summary>
    private static ISDKCardReaderCallbackType _instance;

    public static ISDKCardReaderCallbackType Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _instance;
    }

    /// <summary>
    /// Protected, so only derived types such as AndroidCallbackDelegateImpl can run it; it does no
    /// setup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected CallbackDelegateImpl()
    {
        
    }

    /// <summary>
    /// Each int property here is a read-only code that names one reader event, such as scan start,
    /// connection change, transaction start or Bluetooth being disabled.
    /// </summary>
    public int ScanStart { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int ScanStop { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int WaitingForDeviceResponse { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Connecting { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Connected { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Disconnected { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int TransactionStarting { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int TransactionStarted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int TransactionStartErrorDeviceDisconnected { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int TransactionStartErrorTimeout { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int TransactionCancelled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Error { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int BluetoothDisabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }
}

public class AndroidCallbackDelegateImpl
    : CallbackDelegateImpl
        , IAndroidSDKCardReaderCallbackType
{
    /// <summary>
    /// Separate from the base class's _instance, so the Android Instance and the base Instance read
    /// different fields.
    /// </summary>
    private static IAndroidSDKCardReaderCallbackType _instance;

    /// <summary>
    /// new hides CallbackDelegateImpl.Instance. Access through AndroidCallbackDelegateImpl returns
    /// the Android-typed field, while access through the base class still returns the base field.
    /// </summary>
    public static new IAndroidSDKCardReaderCallbackType Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _instance;
    }

    /// <summary>
    /// Private, so only code inside this class body can create an instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private AndroidCallbackDelegateImpl()
        : base()
    {
        
    }

    /// <summary>
    /// These Android-only codes add to the inherited ones. They cover card insertion, permission
    /// and location state, USB attach and product checks, and cases where the card-read mode does
    /// not match the card presented.
    /// </summary>
    public int Android_CardInserted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_PermissionNotGranted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_LocationServicesOff { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_BluetoothDeviceNotFound { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_USBDetached { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_USBDeviceNotFound { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_USBPermissionNotGranted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_USBUnsupportedProduct { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_CardReading_SwipeSaysUseChipReader { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_CardReading_CardInsertedWhenCtlsSwipeRequested { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public int Android_CardReading_ContactlessInMsrCardReadEvent { [MethodImpl(MethodImplOptions.NoInlining)] get; }
}
