using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseFilterPage : BindableNavigablePage<BaseFilterViewModel>
    {
    }
}
