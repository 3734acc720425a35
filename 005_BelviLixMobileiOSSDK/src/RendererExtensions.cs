using System;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public static class RendererExtensions
    {
        /// <summary>
        /// Given a custom action, executes it in a try-catch block. Useful for whenever it's
        /// referencing a Xamarin object whos API changes depending on the platform and OS version.
        /// </summary>
        public static void TrySet(this IVisualElementRenderer renderer, Action p)
        {
            // Any exception from the action is swallowed and nothing is logged, so a failed set
            // leaves the previous value in place silently.
            try
            {
                p();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Given a major.minor version of an OS, such as 13.0, executes the given action.
        /// Useful for whenever it's using a XF prop that doesn't always work on every platform or OS.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="p"></param>
        public static void SetForPlatform(this IVisualElementRenderer renderer, int major, int minor, Action p)
        {
            if (UIDevice.CurrentDevice.CheckSystemVersion(major, minor))
            {
                p();
            }
        }

        /// <summary>
        /// Shorthand for major.0, so SetForPlatform(13, p) runs p on 13.0 and later.
        /// </summary>
        public static void SetForPlatform(this IVisualElementRenderer renderer, int major, Action p)
        {
            if (UIDevice.CurrentDevice.CheckSystemVersion(major, 0))
            {
                p();
            }
        }
    }
}
