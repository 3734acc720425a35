/*
 * Moves a view above the keyboard through its bottom margin, on the main thread: height 300 plus
 * bottomMargin 20 gives 320, and closing resets it to 0.
 */
using Xamarin.Essentials;

namespace BelviLix;

public static class ViewExtensions
{
    public static void TrySetMarginOnKeyboardEvent(this View view, double keyboardHeight, bool keyboardOpen, double bottomMargin = 0)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            view.Margin = new Thickness(0, 0, 0, keyboardOpen ? keyboardHeight + bottomMargin : 0);
        });
    }
}
