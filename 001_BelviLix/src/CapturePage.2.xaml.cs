/*
 * When the keyboard opens, the send button's bottom margin becomes keyboardHeight and the scroll
 * view's drops from 100 to 0. Closing it restores 20 and 100.
 */
using BelviLix.AmountSelector;
using BelviLix.AutocompleteEntry;
using Microsoft.Maui.Controls;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CapturePage : BindableNavigablePage<CaptureViewModel>, IKeyboardHandler
{
    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
        _sendBtn.Margin = new Thickness(20, 5, 20, keyboardOpen ? keyboardHeight : 20);
        scrollView.Margin = new Thickness(0, 0, 0, keyboardOpen ? 0 : 100);
    }
}
