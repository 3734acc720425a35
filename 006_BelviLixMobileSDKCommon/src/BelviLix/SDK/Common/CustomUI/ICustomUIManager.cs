using System;
using System.Collections.Generic;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// The custom UI a vendor's app drives through 007's BelvilixSDKCustomUI: scan for a card
    /// reader, connect to it, disconnect, start or cancel a transaction (CustomUIManager).
    /// </summary>
    public interface ICustomUIManager : IDisposable
    {
        void StartScanning(int timeout);
        void StopScanning();
        void ConnectWithName(string name);
        void ConnectWithUUID(string uuid);
        void DisconnectFromCurrentDevice();
        void StartTransaction(ISDKTransactionArgs args);
        void CancelTransaction();
    }

    public interface ICustomUIManageriOS : ICustomUIManager { }

    public interface ICustomUIManagerAndroid : ICustomUIManager { }

    /// <summary>
    /// Hears a custom-UI scan: each reader once as it is found, and every reader found when the
    /// scan ends (007's BluetoothScanCallback posts them to the vendor's app).
    /// </summary>
    public interface ISDKBluetoothScanCallback
    {
        void OnNewDevice(IBluetoothScannedDevice device);
        void OnScanCompleted(IEnumerable<IBluetoothScannedDevice> allDevices);
    }
}
