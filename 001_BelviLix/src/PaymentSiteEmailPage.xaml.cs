/*
 * Hosts the payment-link e-mail form, handing its view model to the bindable base page.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSiteEmailPage : BindableNavigablePage<PaymentSiteEmailViewModel>
    {
        public PaymentSiteEmailPage(PaymentSiteEmailViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
