/*
 * View that forwards keyboard events to its view model with the height reduced by 15, so a
 * keyboard height of 300 arrives as 285.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoInternetConnectionView : BindableContentView<NoInternetConnectionViewModel>, IKeyboardHandler
    {
        public NoInternetConnectionView()
        {
            InitializeComponent();
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            ViewModel.OnKeyboardEvent(keyboardHeight - 15, keyboardOpen);
        }
    }
}
