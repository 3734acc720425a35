namespace BelviLix
{
    /// <summary>
    /// The user-facing texts the newer keyed flow reads by name (titles, progress and refusal messages, field labels) and the controls test page reads (its username check).
    /// </summary>
    public static class Localization
    {
        public const string Charge = "Charge";
        public const string Refund = "Refund";
        public const string Checking_for_Internet = "Checking for Internet...";
        public const string Creating_Authorization = "Creating Authorization...";
        public const string UnableToPOST_OtherMID = "Unable to process: the transaction belongs to another merchant";
        public const string NotProcessed_InvalidOperationsToken = "Not processed: no valid key is selected";
        public const string PhoneNumber = "Phone Number";
        public const string ToReceiveReceiptByMessage = "To receive the receipt by text message";
        public const string EmailAddress = "Email Address";
        public const string ToReceiveEmailReceipt = "To receive the receipt by e-mail";
        public const string Invoice = "Invoice";
        public const string InvoiceNumberToken = "Invoice Number";
        public const string CheckingRequiredFields = "Checking required fields...";
        public const string EmailAddressInvalid_Text = "Please enter a valid e-mail address";
        public const string PhoneNumberInvalid = "Please enter a valid phone number";
        public const string UsernameErrorMessage = "Invalid Username";
    }
}
