/*
 * Code-behind for the dashboard page. Once the XAML is loaded, it gives the view model a callback
 * through which the view model swaps the page's inner content and updates the section name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BindableNavigablePage<DashboardViewModel>
    {

        public DashboardPage(DashboardViewModel vm) : base(vm)
        {
            InitializeComponent();
            ViewModel.SetInitContent(SetContentView);
        }

        public void SetContentView(ContentView content)
        {
            this.ContetView.Content = content;
            sections.SectionName = ViewModel.SectionName;
        }
    }
}
