/*
 * A BoxView subclass with no added members, giving a separate type to target.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class CKBoxView : BoxView
    {
    }
}
