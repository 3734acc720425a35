/*
 * Popup page taking a SetupMFAViewModel in its constructor and passing it to the generic
 * BindablePopupPage base.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupMFAPopupMessage : BindablePopupPage<SetupMFAViewModel>
    {
        public SetupMFAPopupMessage(SetupMFAViewModel vm) : base(vm)
        {
            // Builds the XAML-declared controls; they are unavailable before this call.
            InitializeComponent();
        }
    }
}
