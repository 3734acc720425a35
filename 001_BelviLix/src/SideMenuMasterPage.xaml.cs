/*
 * Builds the side menu master page from compiled XAML and passes its view model to the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SideMenuMasterPage : BindableNavigablePage<SideMenuMasterViewModel>
    {
        public SideMenuMasterPage(SideMenuMasterViewModel vm) : base(vm)
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces any title the XAML assigns.
            Title = "Belvilix";
        }
    }
}
