/*
 * Xamarin.Forms view that hands its gross-revenue view model to the base constructor and hides the
 * chart's popup whenever scrolling occurs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardGrossRevenueContentView : BindableContentView<DashboardGrossRevenueViewModel>
    {
        public DashboardGrossRevenueContentView(DashboardGrossRevenueViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        void CKScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Runs on every scroll event, so the popup closes on each scroll.
            chart.HidePopup();
        }
    }
}
