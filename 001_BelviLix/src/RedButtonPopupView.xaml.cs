/*
 * Popup page code-behind: the constructor passes its TabBarViewModel to the base class, then
 * builds the compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RedButtonPopupView : BindablePopupPage<TabBarViewModel>
    {
        public RedButtonPopupView(TabBarViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
