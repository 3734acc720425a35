/*
 * Exposes Bluetooth scanning, connection and transaction calls to Objective-C callers by
 * forwarding each exported method to a BLE custom UI manager, and defines the objects that carry
 * scan results. Each forwarding call resolves the manager through one private property and uses a
 * null-conditional call, so a missing manager, or one of another type, turns every call into a
 * no-op instead of an exception. Scan events are reached by observing the two notification names
 * published as static properties.
 */
using Foundation;
using BelviLix.Common;

namespace IxnoVo
{
    /// <summary>
    /// "Wrapper Class" exposes the "BelviLix.Mobile.iOS.SDK.CustomUIManagerBLE.iOS.cs" class in Swift so it can be used in C# projects
    /// </summary>
    [Register(nameof(BelvilixSDKCustomUIBLE))]
    public class BelvilixSDKCustomUIBLE : BelvilixSDKCustomUI
    {
        private readonly ICustomUIManagerBLEiOS customUIManager;
        private ICustomUIManagerBLEiOS CustomUIManager
        {
            // Prefers the field, otherwise casts the base manager with 'as', which yields null
            // when it does not implement ICustomUIManagerBLEiOS; the wrappers below then silently
            // do nothing.
            get => customUIManager ?? base.CustomUIManagerBase as ICustomUIManagerBLEiOS;
        }

        /// <inheritdoc cref="ICustomUIManagerBLEiOS.StartScanning(int)" />
        [Export("startScanningWithTimeout:")]
        public void StartScanning(int timeout) => CustomUIManager?.StartScanning(timeout);

        /// <inheritdoc cref="ICustomUIManagerBLEiOS.StopScanning"/>
        [Export("stopScanning")]
        public void StopScanning() => CustomUIManager?.StopScanning();

        /// <inheritdoc cref="ICustomUIManager.ConnectWithName(string)"/>
        [Export("connectWithName:")]
        public void ConnectWithName(string name) => CustomUIManager?.ConnectWithName(name);

        /// <inheritdoc cref="ICustomUIManagerBLEiOS.ConnectWithUUID(string)"/>
        [Export("connectWithUUID:")]
        public void ConnectWithUUID(string uuid) => CustomUIManager?.ConnectWithUUID(uuid);

        /// <inheritdoc cref="ICustomUIManagerBLEiOS.DisconnectFromCurrentDevice()"/>
        [Export("disconnectFromCurrentDevice")]
        public void DisconnectFromCurrentDevice() => CustomUIManager?.DisconnectFromCurrentDevice();

        /// <inheritdoc cref="ICustomUIManagerBLEiOS.StartTransaction(TransactionParameters)"/>
        [Export("startTransactionWithArgs:")]
        public void StartTransaction(TransactionParameters args) => CustomUIManager?.StartTransaction(args);
        
        /// <inheritdoc cref="ICustomUIManagerBLEiOS.CancelTransaction()"/>
        [Export("cancelTransaction")]
        public void CancelTransaction() => CustomUIManager?.CancelTransaction();


        /// <summary>
        /// Objective-C callers read this name to subscribe through NSNotificationCenter; the value
        /// is copied from CustomUIManagerBLEiOS once, when this type is first initialized.
        /// </summary>
        [Export("customUI_scannedDevice_Subscription_NSNotificationCenterName")]
        public static string ScannedDeviceCallbackTag { get; } = CustomUIManagerBLEiOS.ScannedDeviceCallbackTag;

        [Export("customUI_scanCompleted_Subscription_NSNotificationCenterName")]
        public static string ScanCompletedCallbackTag { get; } = CustomUIManagerBLEiOS.ScanCompletedCallbackTag;
    }

    /// <summary>
    /// "Wrapper Class" exposes the "BelviLix.Mobile.iOS.SDK.CustomUIManagerBLE.iOS.cs" class in Swift so it can be used in C# projects
    /// </summary>
    [Register(nameof(BelvilixSDKCustomUIBLEScanCompleted))]
    public class BelvilixSDKCustomUIBLEScanCompleted : NSObject
    {
        private NSArray scannedDevices;
        /// <summary>
        /// Only code inside this assembly can assign the array, and this class exposes no way to
        /// read it back.
        /// </summary>
        internal NSArray ScannedDevices { set => scannedDevices = value; }
    }

    /// <summary>
    /// "Wrapper Class" exposes the "BelviLix.Mobile.iOS.SDK.CustomUIManagerBLE.iOS.cs" class in Swift so it can be used in C# projects
    /// </summary>
    [Register(nameof(BelvilixSDKCustomUIBLEScannedDevice))]
    public class BelvilixSDKCustomUIBLEScannedDevice : NSObjectBase, IBluetoothScannedDevice
    {
        private string displayName;
        private string name;
        private string identifier;
        /// <summary>
        /// Internal, so scanned-device instances are created only within this assembly, though the
        /// three values can still be changed later through the public setters.
        /// </summary>
        internal BelvilixSDKCustomUIBLEScannedDevice(string displayName, string name, string identifier)
        {
            this.displayName = displayName;
            this.name = name;
            this.identifier = identifier;
        }

        public string DisplayName { get => displayName; set => displayName = value; }
        public string Name { get => name; set => name = value; }
        public string Identifier { get => identifier; set => identifier = value; }
    }
}
