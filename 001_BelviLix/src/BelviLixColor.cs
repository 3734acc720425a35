/*
 * Maps each named colour of the new-customer styles to a Xamarin.Forms Color through the ToColor
 * extension, mostly drawing from the app's Colors palette.
 */
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The named colours of the new-customer styles, each one of the app's palette (Colors).
    /// </summary>
    public enum BelviLixColor
    {
        TextGray,
        TextBlack,
        SecondaryColor,
        SecondaryLabelDarkColor,
        LightGray,
        StrongLightGray
    }

    public static class BelviLixColorExtensions
    {
        public static Color ToColor(this BelviLixColor color)
        {
            switch (color)
            {
                case BelviLixColor.TextGray: return Colors.TextGray3;
                case BelviLixColor.TextBlack: return Color.Black;
                case BelviLixColor.SecondaryColor: return Colors.TextGray2;
                case BelviLixColor.SecondaryLabelDarkColor: return Colors.TextGray1;
                case BelviLixColor.LightGray: return Colors.Gray2;
                // StrongLightGray and any value outside the enum, such as a cast integer, fall to
                // this default and give Colors.Gray4.
                default: return Colors.Gray4;
            }
        }
    }
}
