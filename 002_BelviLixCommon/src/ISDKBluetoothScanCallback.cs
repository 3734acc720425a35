namespace BelviLix.Common
{
    /// <summary>
    /// The vendor's callback of the custom UI's scan: each reader found once; the scan's start,
    /// its timeout and why it could not run are told to vendors that listen for them.
    /// </summary>
    public interface ISDKBluetoothScanCallback
    {
        void OnNewDevice(IBluetoothScannedDevice device);
        void OnScanStarted() { }
        void OnTimeout() { }
        void OnBluetoothDisabled() { }
        void OnBluetoothPermissionsNotGranted() { }
    }
}
