/*
 * Keyboard events reach this popup through its keyboard-handler interface, and it forwards each
 * new keyboard height to the view model, skipping values that are unchanged.
 */
namespace BelviLix
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendEmailPopup : BindablePopupPage<SendEmailViewModel>, IKeyboardHandler
    {
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            if (ViewModel.KeyboardHeight != keyboardHeight)
            {
                ViewModel.KeyboardHeight = keyboardHeight;
            }
        }
    }
}
