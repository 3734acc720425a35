/*
 * Holds compile-time string constants with the merchant identifier, the merchant URL and a
 * localized merchant display name.
 */
namespace BelviLix.Mobile.iOS.SDK
{
    public class TTPIOSConfiguration
    {
        public const string MerchantId = "com.gateway.belvilix.ttppoc";
        public const string MerchantUrl = "com.gateway.belvilix.ttppoc";
        public const string MerchantLocalizedName = "TTP Apple POC";
    }
}
