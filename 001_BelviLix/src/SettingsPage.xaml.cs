/*
 * Code-behind for a compiled-XAML settings page that passes its view model to the generic base
 * page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BindableNavigablePage<SettingsViewModel>
    {
        public SettingsPage(SettingsViewModel vm) : base(vm) 
        {
            // Builds the XAML-defined layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
