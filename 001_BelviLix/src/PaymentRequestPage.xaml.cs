/*
 * Wires a payment request page to one shared view model, passing it to two embedded views and
 * forwarding subscribe and unsubscribe calls to the send-request view alongside the base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentRequestPage : BindableNavigablePage<PaymentRequestViewModel>
    {
        public PaymentRequestPage(PaymentRequestViewModel vm) : base(vm)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates these named views.
            sendPaymentRequestView.InitWithViewModel(ViewModel);
            enrollPaymentSiteView.InitWithViewModel(ViewModel);
        }

        protected override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();
            // The base page subscribes first, then the embedded view.
            sendPaymentRequestView.SubscribeToViewModel();
        }

        protected override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();
            sendPaymentRequestView.UnsubscribeFromViewModel();
        }
    }
}
