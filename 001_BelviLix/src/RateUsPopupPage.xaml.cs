using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class RateUsPopupPage : BindablePopupPage<RateUsViewModel>
    {
    }
}
