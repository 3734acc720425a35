/*
 * A Xamarin.Forms view with compiled XAML that receives its payment request view model after
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnrollPaymentSiteView : BindableContentView<PaymentRequestViewModel>
    {
        public EnrollPaymentSiteView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callers set the view model here, since the constructor only builds the XAML layout.
        /// </summary>
        public void InitWithViewModel(PaymentRequestViewModel viewModel)
        {
            ViewModel = viewModel;
        }
    }
}
