/*
 * Hosts the sales summary view, passing the view model to the bindable base before loading the
 * compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardSalesSummaryContenView : BindableContentView<DashboardSalesSummaryViewModel>
    {
        public DashboardSalesSummaryContenView(DashboardSalesSummaryViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
