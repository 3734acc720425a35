/*
 * Converts a Xamarin.Forms color to an opaque System.Drawing color by scaling each 0–1 channel by
 * 255 and truncating.
 */
using System.Drawing;
using Color = System.Drawing.Color;

namespace BelviLix
{
    public static class ColorsExtensions
    {
		public static Color ToSystemDrawing(this Xamarin.Forms.Color clr)
		{
			return Color.FromArgb((int)(clr.R * 255), (int)(clr.G * 255), (int)(clr.B * 255));
		}
    }
}
