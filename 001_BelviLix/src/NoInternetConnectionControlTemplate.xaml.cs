/*
 * Code-behind for a XAML control template; its constructor loads the template's markup via
 * InitializeComponent.
 */
using BelviLix;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class NoInternetConnectionControlTemplate : ControlTemplate
    {
        public NoInternetConnectionControlTemplate()
        {
            InitializeComponent();
        }
    }
}
