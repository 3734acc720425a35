namespace BelviLix.Common
{
    /// <summary>A card reader was found and paired (the fast link's kickstarter hands one to the UI).</summary>
    public delegate void DeviceFoundAndPairedDelegate(IBluetoothScannedDevice device);
}
