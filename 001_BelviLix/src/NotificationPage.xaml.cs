/*
 * Code-behind for a compiled XAML page that passes its notifications view model to its generic
 * base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : BindableNavigablePage<NotificationsViewModel>
    {
        public NotificationPage(NotificationsViewModel vm)
            : base(vm)
        {
            // Builds the XAML-defined controls after the base constructor has received the view
            // model.
            InitializeComponent();
        }
    }
}
