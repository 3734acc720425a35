using Xamarin.Forms;

namespace BelviLix
{
    public static class ApplicationConstants
    {
        /// <summary>
        /// The faint border a newly added item is marked with: the app's light red.
        /// </summary>
        public static Color BarelyAccessibleColor() => Colors.LightDefaultRed;
    }
}
