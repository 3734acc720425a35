using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class DisplaySettingsPage : BindableNavigablePage<DisplaySettingsViewModel>
    {
    }
}
