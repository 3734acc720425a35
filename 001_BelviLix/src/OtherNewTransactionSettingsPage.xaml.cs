/*
 * Settings page with no behavior of its own beyond loading its XAML layout, where its content and
 * bindings are defined.
 */
using BelviLix.Xam.Common.Constants;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherNewTransactionSettingsPage : BindableNavigablePage<OtherNewTransactionSettingsViewModel>
    {
        public OtherNewTransactionSettingsPage()
        {
            InitializeComponent();
        }
    }
}
