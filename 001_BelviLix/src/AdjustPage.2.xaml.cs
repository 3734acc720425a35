/*
 * Handles on-screen keyboard changes. While the keyboard is open, the scroll view loses all margin
 * and the send button's bottom margin equals keyboardHeight. When it closes, they return to bottom
 * margins of 100 and 20.
 */
using BelviLix.AmountSelector;
using BelviLix.AutocompleteEntry;
using Microsoft.Maui.Controls;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AdjustPage : BindableNavigablePage<AdjustViewModel>, IKeyboardHandler
{
    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
        SetMarginToScroll(keyboardHeight, keyboardOpen);
        _sendBtn.Margin = new Thickness(20, 5, 20, keyboardOpen ? keyboardHeight : 20);
    }

    public void SetMarginToScroll(double keyboardHeight, bool keyboardOpen)
    {
        if (keyboardOpen)
        {
            scroll.Margin = new Thickness(0);
        }
        else
        {
            // Removing any Margin binding first keeps a bound value from overwriting the fixed
            // 100-unit margin.
            scroll.RemoveBinding(View.MarginProperty);
            scroll.Margin = new Thickness(0, 0, 0, 100);
            scroll.RemoveBinding(View.MarginProperty);
        }
    }
}
