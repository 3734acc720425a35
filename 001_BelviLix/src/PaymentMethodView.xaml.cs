using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The payment methods tab of a customer's details.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethodView : BindableContentView<PaymentMethodViewModel>
    {
        public PaymentMethodView(PaymentMethodViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
