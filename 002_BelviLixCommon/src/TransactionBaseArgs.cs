using System;

namespace BelviLix.Common
{
    /// <summary>
    /// Base class for arguments used in transaction-related operations.
    /// Implements various interfaces to support transaction details, main information, billing, shipping, custom fields, and customer data.
    /// </summary>
    public class TransactionBaseArgs : IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {

        /// <summary>
        /// Represents the invoice for the transaction. This typically includes details such as billing information, items purchased, and payment amount.
        /// </summary>
        public string Invoice { set; private get; } = null!;

        /// <summary>
        /// Represents the purchase order number if A purchase order (PO) number is a numeric code assigned to A purchase request by A buyer
        /// </summary>
        public string PoNumber { set; private get; } = null!;

        /// <summary>
        /// Description of the transaction.
        /// </summary>
        public string Description { set; private get; } = null!;

        /// <summary>
        /// The AVS ZIP code associated with the transaction.
        /// </summary>
        public string AvsZip { set; private get; } = null!;

        /// <summary>
        /// The address associated with the transaction.
        /// </summary>
        public string Address { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the charge amount for the transaction.
        /// </summary>
        public double ChargeAmount { set; private get; }

        /// <summary>
        /// Gets or sets the expiration date for the transaction.
        /// </summary>
        public DateTime ExpirationDate { set; private get; }

        /// <summary>
        /// Gets or sets the CVV number for the transaction.
        /// </summary>
        public string Cvv { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the cardholder name for the transaction.
        /// </summary>
        public string CardholderName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets whether to send an email receipt for the transaction.
        /// </summary>
        public bool SendEmailReceipt { set; private get; }

        /// <summary>
        /// Gets or sets the email receipt address for the transaction.
        /// </summary>
        public string EmailReceiptAddress { set; private get; } = null!;
        /// <summary>
        /// Gets or sets whether duplicate transactions are allowed.
        /// </summary>
        public bool AllowDuplicate { set; private get; }

        /// <summary>
        /// Gets or sets the signature for the transaction.
        /// </summary>
        public string Signature { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing first name for the transaction.
        /// </summary>
        public string BillingFirstName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing last name for the transaction.
        /// </summary>
        public string BillingLastName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing company for the transaction.
        /// </summary>
        public string BillingCompany { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing address for the transaction.
        /// </summary>
        public string BillingAddress { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing address2 for the transaction.
        /// </summary>
        public string BillingAddress2 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing city for the transaction.
        /// </summary>
        public string BillingCity { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing province for the transaction.
        /// </summary>
        public string BillingProvince { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing postcode for the transaction.
        /// </summary>
        public string BillingPostcode { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing country for the transaction.
        /// </summary>
        public string BillingCountry { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing phone number for the transaction.
        /// </summary>
        public string BillingPhoneNumber { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing mobile number for the transaction.
        /// </summary>
        public string BillingMobileNumber { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the billing email for the transaction.
        /// </summary>
        public string BillingEmail { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping first name for the transaction.
        /// </summary>
        public string ShippingFirstName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping last name for the transaction.
        /// </summary>
        public string ShippingLastName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping company for the transaction.
        /// </summary>
        public string ShippingCompany { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping address for the transaction.
        /// </summary>
        public string ShippingAddress { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping address2 for the transaction.
        /// </summary>
        public string ShippingAddress2 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping city for the transaction.
        /// </summary>
        public string ShippingCity { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping province for the transaction.
        /// </summary>
        public string ShippingProvince { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping postcode for the transaction.
        /// </summary>
        public string ShippingPostcode { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping country for the transaction.
        /// </summary>
        public string ShippingCountry { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping phone number for the transaction.
        /// </summary>
        public string ShippingPhoneNumber { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the shipping mobile number for the transaction.
        /// </summary>
        public string ShippingMobileNumber { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the software version for the app.
        /// </summary>
        public string SoftwareVersion { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the software name for the app.
        /// </summary>
        public string SoftwareName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the API version for the transaction.
        /// </summary>
        public string ApiVersion { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 01 for the transaction.
        /// </summary>
        public string Custom01 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 02 for the transaction.
        /// </summary>
        public string Custom02 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 03 for the transaction.
        /// </summary>
        public string Custom03 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 04 for the transaction.
        /// </summary>
        public string Custom04 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 05 for the transaction.
        /// </summary>
        public string Custom05 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 06 for the transaction.
        /// </summary>
        public string Custom06 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 07 for the transaction.
        /// </summary>
        public string Custom07 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 08 for the transaction.
        /// </summary>
        public string Custom08 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 09 for the transaction.
        /// </summary>
        public string Custom09 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 10 for the transaction.
        /// </summary>
        public string Custom10 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 11 for the transaction.
        /// </summary>
        public string Custom11 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 12 for the transaction.
        /// </summary>
        public string Custom12 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 13 for the transaction.
        /// </summary>
        public string Custom13 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 14 for the transaction.
        /// </summary>
        public string Custom14 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 15 for the transaction.
        /// </summary>
        public string Custom15 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 16 for the transaction.
        /// </summary>
        public string Custom16 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 17 for the transaction.
        /// </summary>
        public string Custom17 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 18 for the transaction.
        /// </summary>
        public string Custom18 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 19 for the transaction.
        /// </summary>
        public string Custom19 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the custom field 20 for the transaction.
        /// </summary>
        public string Custom20 { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the customer ID for the transaction.
        /// </summary>
        public string CustomerId { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the authorization code for the transaction.
        /// </summary>
        public string AuthCode { set; private get; } = null!;

        /// <summary>
        /// Gets or sets whether to use the client IP for the transaction.
        /// </summary>
        public bool UseClientIp { set; private get; }

        /// <summary>
        /// Gets or sets the username for the transaction.
        /// </summary>
        public string UserName { set; private get; } = null!;

        /// <summary>
        /// Gets or sets the tax amount for the transaction.
        /// </summary>
        public double? Tax { set; private get; }

        /// <summary>
        /// Gets or sets the tip amount for the transaction.
        /// </summary>
        public double? Tip { set; private get; }

        /// <summary>
        /// Gets or sets whether to send an SMS receipt for the transaction.
        /// </summary>
        public bool SendSMSReceipt { set; private get; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to enable tip prompt for the transaction.
        /// </summary>
        public bool EnableTipPrompt { set; private get; }
    }
}
