/*
 * Code-behind for the user creation page: shows the button container only while the grid is taller
 * than its scroll view, and passes scroll offsets to LockScrolling.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;

namespace BelviLix;

public partial class CreateUserPage : BindableNavigablePage<CreateUserViewModel>, IKeyboardHandler
{
    private void MainGrid_SizeChanged(object sender, EventArgs e)
    {
        if (mainGrid.Height > scroll.Height)
        {
            buttonContainer.InputTransparent = false;
            buttonContainer.Opacity = 1;
        }
        else
        {
            // The hidden container is also made input-transparent so it can't catch taps.
            buttonContainer.Opacity = 0;
            buttonContainer.InputTransparent = true;
        }
    }

    private void Scroll_Scrolled(object sender, ScrolledEventArgs e)
    {
        scroll.LockScrolling(e.ScrollY, ref gridInScroll);
    }

    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
    }
}
