/*
 * Creates the tap-to-phone settings page around its view model, then loads the XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class TapToPhoneSettingsPage : BindableNavigablePage<TapToPhoneSettingsViewModel>
    {
        public TapToPhoneSettingsPage(TapToPhoneSettingsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

    }
}
