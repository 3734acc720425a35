using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DeviceDeletePopupPage : BindablePopupPage<DeviceDeleteViewModel>
    {
    }
}
