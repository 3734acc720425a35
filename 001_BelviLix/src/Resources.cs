namespace BelviLix
{
    /// <summary>
    /// The texts and icons of the privacy, terms, warning and step-up MFA screens.
    /// </summary>
    public static class Resources
    {
        public const string GenericErrorMessage = "Something went wrong. Please try again.";

        /// <summary>
        /// The permission to review payment forms: sending payment requests.
        /// </summary>
        public const string ReviewFormsResource = nameof(PermissionType.SendPaymentRequest);

        public static class Text
        {
            public const string PageTitle_PrivacyPolicy = "Privacy Policy";
            public const string Text_Back = "Back";
            public const string Text_Privacy_Info_Card_Know_Der_Vorstand_Mail = "info@company.example";
            public const string Text_Privacy_Info_Card_Know_Datenschutzbeauftragte_mail = "legal@company.example";
            public const string Text_Warning = "Warning";
            public const string Text_Button_Cancel = "Cancel";
            public const string Text_Terms_Skip_Alert_Statement = "You have not accepted the new Terms of Service. Skip them for now?";
            public const string Text_Terms_Skip_Button_Stay = "Stay";

            /// <summary>
            /// A terms document as RetrieveTermsAndConditions gives it.
            /// </summary>
            public static TermsInfo ParseTermsJsonResponse(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<TermsInfo>(json);
        }

        public static class Icons
        {
            public static string GalnelorIcon_LeftArrow => Images.ArrowLeft;
        }
    }
}
