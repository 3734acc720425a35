/*
 * Builds the Bluetooth device settings page from its XAML after passing the supplied view model to
 * the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class BluetoothDeviceSettingsPage : BindableNavigablePage<BluetoothDeviceSettingsViewModel>
    {
        public BluetoothDeviceSettingsPage(BluetoothDeviceSettingsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}
