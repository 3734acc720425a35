/*
 * Xamarin.Forms page whose controls come from compiled XAML, with the supplied view model passed
 * on to its base page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupMFAPage : BindableNavigablePage<SetupMFAViewModel>
    {
        public SetupMFAPage(SetupMFAViewModel vm) : base(vm)
        {
            // Loads the XAML-defined controls after the base constructor has received the view
            // model.
            InitializeComponent();
        }
    }
}
