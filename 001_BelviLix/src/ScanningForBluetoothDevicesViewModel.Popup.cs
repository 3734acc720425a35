using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The popup's half of the scanning view model: its commands, the navigation it closes
    /// through, and the messages of the scan's steps.
    /// </summary>
    public partial class ScanningForBluetoothDevicesViewModel
    {
        private INavigation Navigation => Application.Current.MainPage.Navigation;

        private Command PopupCommandWithAction(Action action) => new Command(action);

        private Task ErrorNoAccessToBluetooth() => DisplayError("The app has no access to Bluetooth.", "OK");

        private Task ErrorWhenScanningForDevices() => DisplayError("Can't search for card readers: Bluetooth is off.", "OK");

        private Task ScanningForDevices()
        {
            IsLookingForDevices = true;
            return Task.CompletedTask;
        }
    }
}
