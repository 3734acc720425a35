using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class SuccessfulyCreateKeyPopupPage : BindablePopupPage<SuccessfulyCreateKeyViewModel>
    {
    }
}
