using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// One section of a payment-site form on its own page: its fields, filled in for the link.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSiteSectionView : BindableNavigablePage<BindablePaymentSiteSection>
    {
        public PaymentSiteSectionView(BindablePaymentSiteSection section) : base(section)
        {
            InitializeComponent();
        }
    }
}
