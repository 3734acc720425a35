/*
 * Creates the device delete popup, gives the view model to the popup base, then loads its XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeviceDeletePopupPage : BindablePopupPage<DeviceDeleteViewModel>
    {
        public DeviceDeletePopupPage(DeviceDeleteViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}
