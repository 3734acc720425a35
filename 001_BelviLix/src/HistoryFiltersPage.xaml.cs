/*
 * Hosts the history filters form built from its XAML, over the view model it is given.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryFiltersPage : BindableNavigablePage<HistoryFiltersViewModel>
    {
        public HistoryFiltersPage(HistoryFiltersViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
