using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Asks to enroll with the payment site: the fees, a note, and Sign up.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSiteEnrollSignUpPopupPage : BindablePopupPage<PaymentRequestViewModel>
    {
        public PaymentSiteEnrollSignUpPopupPage(PaymentRequestViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
