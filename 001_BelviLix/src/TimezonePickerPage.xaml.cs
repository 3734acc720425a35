/*
 * Builds the timezone picker page from its XAML and gives the view model the page's search bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimezonePickerPage : BindableNavigablePage<TimezonePickerViewModel>
    {
        public TimezonePickerPage(TimezonePickerViewModel vm) : base(vm)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates searchBarInputField.
            ViewModel.SearchTarget = searchBarInputField;
        }
    }
}
