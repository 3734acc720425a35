/*
 * Fixed card-scan settings as compile-time constants, plus a mutable colour that stays null until
 * assigned.
 */
using Microsoft.Maui.Graphics;
namespace BelviLix.Common;

public static class CardScanConfig
{
    public const bool CaptureExpiryDate = true;
    public const bool CaptureCardholderName = true;
    public const bool CaptureCardNumber = true;
    public const bool HideLogo = true;

    public const string ScanLocale = "en_GB";

    public static Color CustomColor;
}
