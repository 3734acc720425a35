/*
 * Shows the user filter form: the base page takes its view model first, then the XAML is built.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserFilterPage : BindableNavigablePage<UserFilterViewModel>
    {
        public UserFilterPage(UserFilterViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
