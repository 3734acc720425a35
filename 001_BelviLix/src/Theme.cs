using Xamarin.Forms;

namespace BelviLix.Lib.Resources
{
    /// <summary>
    /// The calendar's palette: colours from hex numbers, and the solid light and primary colours
    /// (the app's white and its red, Colors.DefaultRed).
    /// </summary>
    public static class Theme
    {
        public static Color Hex(int rgb) => Color.FromRgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);

        public static class Solid
        {
            public static Color Light => Color.White;

            public static Color Primary => Colors.DefaultRed;
        }
    }
}
