/*
 * Lifts the popup's send button by the keyboard height and drops the scroller's 100-unit bottom
 * margin while the keyboard is open.
 */
namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SendEmailPopup : BindablePopupPage<SendEmailViewModel>, IKeyboardHandler
{
    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
        _sendBtn.Margin = new Thickness(20, 5, 20, keyboardOpen ? keyboardHeight : 20);
        scroller.Margin = new Thickness(0, 0, 0, keyboardOpen ? 0 : 100);
    }
}
