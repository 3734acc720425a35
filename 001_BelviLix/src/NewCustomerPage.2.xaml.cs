/*
 * Shrinks the page's content grid while the on-screen keyboard is showing, in proportion to the
 * keyboard's share of the page height; the other handlers here do nothing.
 */
using System.Drawing;
using BelviLix.Database;
using BelviLix.Repositories;
using Font = Microsoft.Maui.Font;
using Rect = Microsoft.Maui.Graphics.Rect;

namespace BelviLix;

public partial class NewCustomerPage : BindableNavigablePage<NewCustomerViewModel>, IKeyboardHandler
{
    void ContentGrid_ChildAdded(object sender, ElementEventArgs e){}

    protected override void OnAppearing(){}

    void CreateGridContent()
    {
    }

    public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
    {
        // Keyboard height becomes a fraction of page height, e.g. 300 of 1000 gives 0.3, so the
        // grid scales to 0.7.
        keyboardHeight = keyboardHeight / this.Height;

        if (keyboardHeight > 0)
        {
            contentGrid.Scale = 1 - keyboardHeight;
        }
        else
        {
            // Any non-positive height restores full size; keyboardOpen plays no part in this
            // choice.
            contentGrid.Scale = 1;
        }
    }

    void OnFirstCallback() {}

    void OnSecondCallback() {}

    void OnThirdCallback()
    {
    }
}
