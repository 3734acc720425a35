/*
 * Creates the device configuration settings page, passes its view model to the generic base page,
 * then loads the XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeviceConfigurationSettingsPage : BindableNavigablePage<DeviceConfigurationSettingsViewModel>
    {
        public DeviceConfigurationSettingsPage(DeviceConfigurationSettingsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}
