using Xamarin.Forms;

namespace BelviLix
{
    public static partial class StyleExtensions
    {
        /// <summary>
        /// Gives each of the elements this style.
        /// </summary>
        public static void ApplyToAll(this Style style, params VisualElement[] elements)
        {
            foreach (var element in elements)
                element.Style = style;
        }
    }
}
