/*
 * Compiled XAML view whose constructor hands its DashboardCreditSummaryViewModel to the generic
 * base class before loading the XAML.
 */
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardCreditSummaryContentView : BindableContentView<DashboardCreditSummaryViewModel>
    {
        public DashboardCreditSummaryContentView(DashboardCreditSummaryViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
