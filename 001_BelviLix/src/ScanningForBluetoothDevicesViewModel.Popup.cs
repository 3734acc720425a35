using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The popup's half of the scanning view model: the messages of the scan's steps.
    /// </summary>
    public partial class ScanningForBluetoothDevicesViewModel
    {
        private Task ErrorNoAccessToBluetooth() => DisplayError("The app has no access to Bluetooth.", "OK");

        private Task ErrorWhenScanningForDevices() => DisplayError("Can't search for card readers: Bluetooth is off.", "OK");

        private Task ScanningForDevices()
        {
            IsLookingForDevices = true;
            return Task.CompletedTask;
        }
    }
}
