/*
 * Popup page that passes the caller's UsersViewModel to its generic base constructor and builds
 * its layout from compiled XAML.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteUserConfirmationPopupPage : BindablePopupPage<UsersViewModel>
    {
        public DeleteUserConfirmationPopupPage(UsersViewModel vm) : base(vm)
        {
            // Runs after the base constructor has already received the view model, so the XAML
            // controls are created second.
            InitializeComponent();
        }
    }
}
