using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class ResultPopupPage : BindablePopupPage<ResultPopupViewModel>
    {
    }
}
