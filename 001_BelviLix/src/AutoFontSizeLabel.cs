/*
 * A Label subclass whose constructor only sets a minimum height request of 65.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class AutoFontSizeLabel : Label
    {
        public AutoFontSizeLabel()
        {
            MinimumHeightRequest = 65;
        }
    }
}
