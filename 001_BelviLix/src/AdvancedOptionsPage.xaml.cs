/*
 * Code-behind page that hands its advanced-options view model to the base page and then builds its
 * XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvancedOptionsPage : BindableNavigablePage<AdvancedOptionsViewModel>
    {
        public AdvancedOptionsPage(AdvancedOptionsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
