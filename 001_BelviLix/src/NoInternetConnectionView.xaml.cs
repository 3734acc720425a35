/*
 * A content view that takes its view model from the Autofac container when it is built, and passes
 * the keyboard's open state on to that view model.
 */
using Autofac;
using BelviLix;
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
            if (DIContainer.Instance.TryResolve<NoInternetConnectionViewModel>(out var v))
            {
                ViewModel = v;
            }
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            // Only the open flag reaches the view model; the keyboard height is ignored.
            ViewModel.KeyboardOpen = keyboardOpen;
        }
    }
}
