/*
 * A ScrollView subclass with an empty constructor; CKScrollBar binds to its Scrolled and
 * PropertyChanged events.
 */
namespace BelviLix
{
    public class CKScrollView : ScrollView
    {
        public CKScrollView()
        {
        }
    }
}
