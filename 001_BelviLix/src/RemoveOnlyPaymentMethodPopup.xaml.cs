/*
 * Code-behind for a compiled XAML popup page that passes its caller-supplied view model to the
 * generic popup base constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveOnlyPaymentMethodPopup : BindablePopupPage<RemoveOnlyPaymentMethodViewModel>
    {
        public RemoveOnlyPaymentMethodPopup(RemoveOnlyPaymentMethodViewModel vm) : base(vm)
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
