/*
 * Holds the fixed English messages shown when a new-transaction field fails validation, one string
 * constant per field: card, check account, billing, shipping, AVS, order fields and custom fields.
 * Because they are const, callers in other assemblies get the text compiled in. Changing a value
 * means rebuilding those callers.
 */
namespace BelviLix
{
    public static class NewTransaction_ValidationMessages
    {
        public const string AvsStreet = "AVS Address is required";
        public const string AuthCode = "Auth code is required";
        /// <summary>
        /// This and the other two _PortalMessage constants are private, so outside the class only
        /// the public texts can be used. Each private one says the field is required, while its
        /// public counterpart, such as Email below, asks for a valid value.
        /// </summary>
        const string Email_PortalMessage = "Email is required";
        public const string Email = "Please enter a valid email";
        const string CardNumber_PortalMessage = "Card Number is required";
        public const string CardNumber = "Please enter valid card number";
        public const string CVV = "CVV is required";
        const string ExpDate_PortalMessage = "Exp Date is required";
        public const string ExpDate = "Exp date is not valid";
        public const string AccountName = "Please enter an account name";
        public const string RoutingNumber = "Please enter a valid routing number";
        public const string AccountNumber = "Please enter a valid account number";
        public const string BillingLastName = "Billing Last Name is required";
        public const string BillingFirstName = "Billing First Name is required";
        public const string BillingCompany = "Billing Company is required";
        public const string BillingPhoneNumber = "Billing Phone Number is required";
        public const string BillingAddress = "Billing Address is required";
        public const string BillingCity = "Billing City is required";
        public const string BillingState = "Billing State is required";
        public const string BillingZip = "Billing Zip is required";
        public const string BillingCountry = "Billing Country is required";
        public const string AVSZip = "AVS Zip is required";
        public const string ShippingPhoneNumber = "Shipping Phone Number is required";
        public const string Invoice = "Invoice is required";
        public const string PONumber = "PO Number is required";
        public const string Description = "Description is required";
        /// <summary>
        /// Custom field messages exist for 01 to 08 and 11 to 19; there are no constants named
        /// Custom09 or Custom10.
        /// </summary>
        public const string Custom01 = "Custom01 is required";
        public const string Custom02 = "Custom02 is required";
        public const string Custom03 = "Custom03 is required";
        public const string Custom04 = "Custom04 is required";
        public const string Custom05 = "Custom05 is required";
        public const string Custom06 = "Custom06 is required";
        public const string Custom07 = "Custom07 is required";
        public const string Custom08 = "Custom08 is required";
        public const string Custom11 = "Custom11 is required";
        public const string Custom12 = "Custom12 is required";
        public const string Custom13 = "Custom13 is required";
        public const string Custom14 = "Custom14 is required";
        public const string Custom15 = "Custom15 is required";
        public const string Custom16 = "Custom16 is required";
        public const string Custom17 = "Custom17 is required";
        public const string Custom18 = "Custom18 is required";
        public const string Custom19 = "Custom19 is required";
    }
}
