using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class BluetoothDeviceSettingsPage : BindableNavigablePage<BluetoothDeviceSettingsViewModel>
    {
    }
}
