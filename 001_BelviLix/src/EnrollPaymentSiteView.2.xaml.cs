/*
 * Loads its XAML layout on construction and exposes InitWithViewModel, which takes a
 * PaymentRequestViewModel.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class EnrollPaymentSiteView
    {
        public EnrollPaymentSiteView()
        {
            InitializeComponent();
        }

        public void InitWithViewModel(PaymentRequestViewModel viewModel)
        {

        }
    }
}
