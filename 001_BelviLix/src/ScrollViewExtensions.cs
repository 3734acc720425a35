using Xamarin.Forms;

namespace BelviLix
{
    public static class ScrollViewExtensions
    {
        /// <summary>
        /// While the inner content is scrolled away from its start, the outer scroll view stays
        /// still, so only one of them moves.
        /// </summary>
        public static void LockScrolling<T>(this ScrollView scroll, double position, ref T content) where T : View
        {
            scroll.Orientation = position > 0 ? ScrollOrientation.Neither : ScrollOrientation.Vertical;
        }
    }
}
