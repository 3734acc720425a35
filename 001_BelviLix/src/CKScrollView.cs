/*
 * Subclasses ScrollView without added behavior; CKScrollBar binds to this type.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class CKScrollView : ScrollView
    {
        public CKScrollView ()
        {
        }
    }
}
