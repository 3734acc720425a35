namespace BelviLix
{
    /// <summary>
    /// MessagingCenter messages of the Bluetooth device settings: terminals were connected (sent
    /// with the list of them), the stored terminals changed.
    /// </summary>
    public class BluetoothDeviceConnectedMessage
    {
    }

    public class ConnectedBluetoohDevicesUpdatedMessage
    {
    }
}
