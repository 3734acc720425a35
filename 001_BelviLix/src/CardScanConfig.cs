/*
 * Constant scanner options (which fields to capture, logo hiding and locale), plus one static
 * accent color that can be reassigned at runtime.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public static class CardScanConfig
    {
        public const bool CaptureExpiryDate = true;
        public const bool CaptureCardholderName = true;
        public const bool CaptureCardNumber = true;
        public const bool HideLogo = true;
        public const string ScanLocale = "en_GB";

        public static Color CustomColor = Colors.DefaultRed;
    }
}
