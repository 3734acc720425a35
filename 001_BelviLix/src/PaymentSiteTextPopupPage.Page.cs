using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The text-message popup made for its view model, and the back-button behaviour the
    /// code-behind sets (Xamarin.Forms keeps it on the page as Shell's attached property).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSiteTextPopupPage
    {
        public PaymentSiteTextPopupPage(PaymentSiteTextViewModel vm) : base(vm)
        {
            InitializeComponent();
            BindingContext = vm;
        }

        private BackButtonBehavior BackButtonBehavior
        {
            get => Shell.GetBackButtonBehavior(this);
            set => Shell.SetBackButtonBehavior(this, value);
        }
    }
}
