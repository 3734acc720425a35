using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Screen measures for placing floating views, in device-independent units.
    /// </summary>
    public static class CommonMethods
    {
        public static Size ScreenSize => new Size(
            DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density,
            DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density);

        /// <summary>
        /// Android's status bar height (24 units); FloatingPopup adds it on Android only, where the
        /// absolute position leaves it out.
        /// </summary>
        public static double DeviceInfoStatusBarHeight => 24;

        /// <summary>
        /// The extra top inset of a display cut-out; the screen metrics here give none, so 0.
        /// </summary>
        public static double DeviceHasNotch() => 0;
    }
}
