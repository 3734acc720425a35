/*
 * Code-behind for a popup bound to VoidPopupViewModel; the constructor hands the view model to the
 * base page and loads the XAML.
 */
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class VoidTransactionPopup : BindablePopupPage<VoidPopupViewModel>
    {
        public VoidTransactionPopup(VoidPopupViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
