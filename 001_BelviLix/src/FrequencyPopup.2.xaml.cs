using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class FrequencyPopup : BindablePopupPage<FrequencyPopupViewModel>
    {
    }
}
