/*
 * Supplies font family strings for Xamarin.Forms, choosing the form by platform on every read. On
 * iOS it returns the bare font name. Elsewhere it returns the font file name, then "#", then the
 * font name. The bold variant builds its string from the mutable NameExt_SFProDisplayBold field,
 * so reassigning that field changes what it returns.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public static class Fonts
    {
        public static string SFProDisplayRegular => Device.RuntimePlatform == Device.iOS ? "SFProDisplay-Regular" : $"SFProDisplay-Regular.ttf#SFProDisplay-Regular";

        public static string SFProDisplayLight => Device.RuntimePlatform == Device.iOS ? "SFProDisplay-Light" : $"SFProDisplay-Light.ttf#SFProDisplay-Light";

        public static string SFProDisplayMedium => Device.RuntimePlatform == Device.iOS ? "SFProDisplay-Medium" : $"SFProDisplay-Medium.ttf#SFProDisplay-Medium";

        public static string SFProDisplaySemibold => Device.RuntimePlatform == Device.iOS ? "SFProDisplay-Semibold" : $"SFProDisplay-Semibold.ttf#SFProDisplay-Semibold";

        /// <summary>
        /// Reading this on iOS throws InvalidOperationException, so code that can run on iOS must
        /// use another family.
        /// </summary>
        public static string SFProDisplayBold => 
                                            Device.RuntimePlatform == Device.iOS ? 
                                                                    throw new System.InvalidOperationException("Unsupported on iOS") : 
                                                                    $"{NameExt_SFProDisplayBold}#SF-Pro-Display-Bold";

        public static string NameExt_SFProDisplayBold = "SF-Pro-Display-Bold.otf";
        public static string NameExt_SFProDisplaySemibold = "SFProDisplay-Semibold.ttf";
    }
}
