/*
 * Lowercase email template identifiers, used as exact strings.
 */
namespace BelviLix.Mobile.Data
{
    public static class EmailTemplates
    {
        public const string CustomSendPaymenrRequest = "customsendpaymentrequest";
        /// <summary>
        /// The value is an abbreviation and does not spell out the constant name, so search by the
        /// value, not the name.
        /// </summary>
        public const string CustomSendPaymentRequestWithCoBrandLogo = "customsendpymntrqstwlogo";
        public const string WelcomeToBelvilix = "welcometobelvilix";
        public const string UpgradePlan = "upgradeplan";
        public const string EnrollWithPaymentSITE = "enrollwithpaymentsite";
        public const string TapToPhoneAndroidFeature = "taptophoneandroidfeature";
    }
}
