/*
 * Code-behind for a build-time-compiled XAML page whose view model is handed to its base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionSettingsPage : BindableNavigablePage<TransactionSettingsViewModel>
    {
        public TransactionSettingsPage(TransactionSettingsViewModel vm) : base(vm)
        {
            // Builds the XAML-declared controls, after the base constructor has received the view
            // model.
            InitializeComponent();
        }
    }
}
