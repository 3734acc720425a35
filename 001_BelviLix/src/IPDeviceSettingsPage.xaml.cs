/*
 * Creates the IP device settings page around its view model, then loads the XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class IPDeviceSettingsPage : BindableNavigablePage<IPDeviceSettingsViewModel>
    {
        public IPDeviceSettingsPage(IPDeviceSettingsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}
