/*
 * Code-behind for a popup page that passes its view model to the base constructor, then builds the
 * page from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrequencyPopup : BindablePopupPage<FrequencyPopupViewModel>
    {
        public FrequencyPopup(FrequencyPopupViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
