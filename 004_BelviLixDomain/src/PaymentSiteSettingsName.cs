/*
 * String keys naming payment site settings, each constant's value equal to its own identifier, so
 * a key read in code matches the stored setting name exactly.
 */
namespace BelviLix.Domain
{
    public static class PaymentSiteSettingsName
    {
        public const string AllowedCommands = "AllowedCommands";
        public const string ConvenienceFee = "ConvenienceFee";

        /// <summary>
        /// The fee keys come in card and ACH forms: a card convenience fee amount, and an ACH
        /// service fee given as an amount or a percent.
        /// </summary>
        public const string ConvFee_CCAmount = "ConvFee_CCAmount";
        public const string CustomFieldForDescription = "CustomFieldForDescription";
        public const string CustomFieldForOriginalAmount = "CustomFieldForOriginalAmount";
        public const string RemoveReenterACHNumbers = "RemoveReenterACHNumbers";
        public const string ServiceFeeAchAmount = "ServiceFeeAchAmount";
        public const string ServiceFeeAchPercent = "ServiceFeeAchPercent";
        public const string TermsAndConditions = "TermsAndConditions";
        /// <summary>
        /// Accept flags, one for each card brand plus ACH.
        /// </summary>
        public const string AcceptVisa = "AcceptVisa";
        public const string AcceptMC = "AcceptMC";
        public const string AcceptDiscover = "AcceptDiscover";
        public const string AcceptAmex = "AcceptAmex";
        public const string AcceptACH = "AcceptACH";
        public const string TaxRate = "TaxRate";

        public const string SendMerchantEmail = "SendMerchantEmail";
        public const string ShowOnlyPrinterReceipt = "ShowOnlyPrinterReceipt";
    }
}
