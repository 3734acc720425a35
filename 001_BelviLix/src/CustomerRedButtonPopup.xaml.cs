/*
 * Code-behind for a popup bound to CustomerDetailsViewModel that only loads its XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CustomerRedButtonPopup : BindablePopupPage<CustomerDetailsViewModel>
    {
        public CustomerRedButtonPopup()
        {
            InitializeComponent();
        }
    }
}
