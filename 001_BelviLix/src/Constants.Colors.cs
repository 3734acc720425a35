using Xamarin.Forms;

namespace BelviLix
{
    public static partial class Constants
    {
        /// <summary>
        /// The app's primary colour, its red (Colors.DefaultRed), as Theme.Solid.Primary.
        /// </summary>
        public static Color Primary => Colors.DefaultRed;

        /// <summary>
        /// The app's secondary colour: white.
        /// </summary>
        public static Color Secondary => Color.White;
    }
}
