/*
 * Popup page code-behind that passes its constructor-supplied view model to the generic base, then
 * builds its layout from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessfulyCreateKeyPopupPage : BindablePopupPage<SuccessfulyCreateKeyViewModel>
    {
        public SuccessfulyCreateKeyPopupPage(SuccessfulyCreateKeyViewModel vm) : base(vm)
        {
            // Runs after the base constructor has received the view model.
            InitializeComponent();
        }
    }
}
