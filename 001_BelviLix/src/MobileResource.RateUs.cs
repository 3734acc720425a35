/*
 * Holds the fixed English texts of the rate-us and contact-us popups as constants of the partial
 * MobileResource class. Because they are const, each value is copied into the calling code at
 * build time.
 */
namespace BelviLix
{
    /// <summary>
    /// The texts of the rate-us and contact-us popup.
    /// </summary>
    public static partial class MobileResource
    {
        /// <summary>
        /// Each Header/Message pair gives one popup's title and body: rate-us here, contact-us
        /// below.
        /// </summary>
        public const string Settings_AppSettings_RateUs_Popup_Header = "Enjoying BelviLix?";
        public const string Settings_AppSettings_RateUs_Popup_Message = "Would you tell us what you think of the app?";
        public const string Settings_AppSettings_ContactUs_Popup_Header = "Contact us";
        public const string Settings_AppSettings_ContactUs_Popup_Message = "Tell us what we can do better.";
        public const string Settings_AppSettings_ContactUs = "Contact us";
        public const string Settings_AppSettings_Empty = "";
        public const string Settings_AppSettings_ContactUs_Feedback = "Feedback";
        /// <summary>
        /// The outcomes of sending feedback: success, then error.
        /// </summary>
        public const string Settings_AppSettings_ContactUs_Success_Message = "Thank you, your feedback was sent.";
        public const string Settings_AppSettings_ContactUs_Error_Message = "Your feedback could not be sent.";
    }
}
