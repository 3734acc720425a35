using System;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// The SDK's custom UI (006 CustomUIManager, 007 BelvilixSDKCustomUI): the vendor's own screens
    /// scan for a reader, connect to it, and start or cancel its transactions.
    /// </summary>
    public interface ICustomUIManager
    {
        void StartScanning(int timeout);
        void StopScanning();
        void ConnectWithName(string name);
        void ConnectWithUUID(string uuid);
        void DisconnectFromCurrentDevice();
        void StartTransaction(ISDKTransactionArgs args);
        void CancelTransaction();
    }

    public interface ICustomUIManagerAndroid : ICustomUIManager { }

    public interface ICustomUIManageriOS : ICustomUIManager, IDisposable { }

    /// <summary>The custom UI over a Bluetooth reader (007 BelvilixSDKCustomUIBLE); 006 CustomUIManager is it.</summary>
    public interface ICustomUIManagerBLEiOS : ICustomUIManageriOS { }

    /// <summary>The custom UI over a USB reader (007 BelvilixSDKCustomUIUSB).</summary>
    public interface ICustomUIManagerUSBiOS : ICustomUIManageriOS { }

    /// <summary>The names the BLE custom UI's scan notifications are posted under (007's scan handlers).</summary>
    public static class CustomUIManagerBLEiOS
    {
        public static string ScannedDeviceCallbackTag { get; } = "customUI_scannedDevice_Subscription_NSNotificationCenterName";
        public static string ScanCompletedCallbackTag { get; } = "customUI_scanCompleted_Subscription_NSNotificationCenterName";
    }
}
