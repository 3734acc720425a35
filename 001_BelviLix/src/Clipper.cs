using Xamarin.Forms;

namespace BelviLix
{
    public static class Clipper
    {
        /// <summary>
        /// The view's position on the page: its own X and Y plus those of each parent element.
        /// </summary>
        public static Point AbsolutePosition(VisualElement view)
        {
            double x = 0, y = 0;
            for (Element element = view; element is VisualElement visual; element = element.Parent)
            {
                x += visual.X + visual.TranslationX;
                y += visual.Y + visual.TranslationY;
            }
            return new Point(x, y);
        }
    }
}
