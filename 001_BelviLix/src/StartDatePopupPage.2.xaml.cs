using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class StartDatePopupPage : BindablePopupPage<StartDatePopupViewModel>
    {
    }
}
