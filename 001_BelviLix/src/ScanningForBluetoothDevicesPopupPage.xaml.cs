/*
 * Creates the Bluetooth scanning popup by handing the view model to the popup base constructor.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ScanningForBluetoothDevicesPopupPage : BindablePopupPage<ScanningForBluetoothDevicesViewModel>
    {
        public ScanningForBluetoothDevicesPopupPage(ScanningForBluetoothDevicesViewModel vm) : base(vm) { }
    }
}
