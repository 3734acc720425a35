/*
 * Xamarin.Forms content view that builds its layout from compiled XAML and hands its view model to
 * the generic base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTransactionActivityContentView : BindableContentView<DashboardTransactionAcivityViewModel>
    {
        public DashboardTransactionActivityContentView(DashboardTransactionAcivityViewModel vm) :
            base(vm)
        {
            // Creates the controls declared in XAML; without this call the view shows nothing.
            this.InitializeComponent();
        }
    }
}
