using System;
using BelviLix.Domain.Args;

namespace BelviLix.Common
{
    /// <summary>
    /// Base class for arguments used in transaction-related operations.
    /// Implements various interfaces to support transaction details, main information, billing, shipping, custom fields, and customer data.
    /// </summary>
    public class TransactionBaseArgs : IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        /// <summary>
        /// The parameterless constructor fixes the payment method to Card. Any other method has to
        /// be passed to the other constructor, because the property cannot be changed later.
        /// </summary>
        public TransactionBaseArgs() : this(Domain.PaymentMethodType.Card)
        {
        }

        /// <summary>
        /// The payment method chosen here holds for the object's whole lifetime.
        /// </summary>
        public TransactionBaseArgs(Domain.PaymentMethodType paymentMethodType)
        {
            PaymentMethodType = paymentMethodType;
        }

        /// <summary>
        /// This property is get-only, so an object initializer cannot set it; only the constructor
        /// can.
        /// </summary>
        public Domain.PaymentMethodType PaymentMethodType { get; }


        /// <summary>
        /// Represents the invoice for the transaction. This typically includes details such as billing information, items purchased, and payment amount.
        /// </summary>
        public string Invoice { get; set; } = null!;

        /// <summary>
        /// Like every string property in this class, this starts as null unless assigned. The null!
        /// initializers on the other strings only quiet nullable warnings and still leave them
        /// null, so no string here can be assumed non-empty or non-null.
        /// </summary>
        public string OrigAuthRevisedDate { get; set; }

        /// <summary>
        /// If never set, this holds default(DateTime), which is DateTime.MinValue, not the current
        /// date.
        /// </summary>
        public DateTime PaymentDate { get; set; }

        /// <summary>
        /// This starts null unless assigned.
        /// </summary>
        public string PaymentSiteName { get; set; }

        /// <summary>
        /// Represents the purchase order number if A purchase order (PO) number is a numeric code assigned to A purchase request by A buyer
        /// </summary>
        public string PoNumber { get; set; } = null!;

        /// <summary>
        /// Description of the transaction.
        /// </summary>
        public string Description { get; set; } = null!;

        /// <summary>
        /// The AVS ZIP code associated with the transaction.
        /// </summary>
        public string PostalCode { get; set; } = null!;

        /// <summary>
        /// The address associated with the transaction.
        /// </summary>
        public string Address { get; set; } = null!;

        /// <summary>
        /// Gets or sets the charge amount for the transaction.
        /// </summary>
        public double ChargeAmount { get; set; }

        /// <summary>
        /// Gets or sets the expiration date for the transaction.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the CVV number for the transaction.
        /// </summary>
        public string Cvv { get; set; } = null!;

        /// <summary>
        /// Gets or sets the cardholder name for the transaction.
        /// </summary>
        public string CardholderName { get; set; } = null!;

        /// <summary>
        /// Gets or sets whether to send an email receipt for the transaction.
        /// </summary>
        public bool SendEmailReceipt { get; set; }

        /// <summary>
        /// Gets or sets the email receipt address for the transaction.
        /// </summary>
        public string EmailReceiptAddress { get; set; } = null!;
        /// <summary>
        /// Gets or sets whether duplicate transactions are allowed.
        /// </summary>
        public bool AllowDuplicate { get; set; }

        /// <summary>
        /// Gets or sets the signature for the transaction.
        /// </summary>
        public string Signature { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing first name for the transaction.
        /// </summary>
        public string BillingFirstName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing last name for the transaction.
        /// </summary>
        public string BillingLastName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing company for the transaction.
        /// </summary>
        public string BillingCompany { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing address for the transaction.
        /// </summary>
        public string BillingAddress { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing address2 for the transaction.
        /// </summary>
        public string BillingAddress2 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing city for the transaction.
        /// </summary>
        public string BillingCity { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing province for the transaction.
        /// </summary>
        public string BillingProvince { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing postcode for the transaction.
        /// </summary>
        public string BillingPostcode { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing country for the transaction.
        /// </summary>
        public string BillingCountry { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing phone number for the transaction.
        /// </summary>
        public string BillingPhoneNumber { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing mobile number for the transaction.
        /// </summary>
        public string BillingMobileNumber { get; set; } = null!;

        /// <summary>
        /// Gets or sets the billing email for the transaction.
        /// </summary>
        public string BillingEmail { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping first name for the transaction.
        /// </summary>
        public string ShippingFirstName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping last name for the transaction.
        /// </summary>
        public string ShippingLastName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping company for the transaction.
        /// </summary>
        public string ShippingCompany { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping address for the transaction.
        /// </summary>
        public string ShippingAddress { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping address2 for the transaction.
        /// </summary>
        public string ShippingAddress2 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping city for the transaction.
        /// </summary>
        public string ShippingCity { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping province for the transaction.
        /// </summary>
        public string ShippingProvince { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping postcode for the transaction.
        /// </summary>
        public string ShippingPostcode { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping country for the transaction.
        /// </summary>
        public string ShippingCountry { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping phone number for the transaction.
        /// </summary>
        public string ShippingPhoneNumber { get; set; } = null!;

        /// <summary>
        /// Gets or sets the shipping mobile number for the transaction.
        /// </summary>
        public string ShippingMobileNumber { get; set; } = null!;

        /// <summary>
        /// Gets or sets the software version for the app.
        /// </summary>
        public string SoftwareVersion { get; set; } = null!;

        /// <summary>
        /// Gets or sets the software name for the app.
        /// </summary>
        public string SoftwareName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the API version for the transaction.
        /// </summary>
        public string ApiVersion { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 01 for the transaction.
        /// </summary>
        public string Custom01 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 02 for the transaction.
        /// </summary>
        public string Custom02 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 03 for the transaction.
        /// </summary>
        public string Custom03 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 04 for the transaction.
        /// </summary>
        public string Custom04 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 05 for the transaction.
        /// </summary>
        public string Custom05 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 06 for the transaction.
        /// </summary>
        public string Custom06 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 07 for the transaction.
        /// </summary>
        public string Custom07 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 08 for the transaction.
        /// </summary>
        public string Custom08 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 09 for the transaction.
        /// </summary>
        public string Custom09 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 10 for the transaction.
        /// </summary>
        public string Custom10 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 11 for the transaction.
        /// </summary>
        public string Custom11 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 12 for the transaction.
        /// </summary>
        public string Custom12 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 13 for the transaction.
        /// </summary>
        public string Custom13 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 14 for the transaction.
        /// </summary>
        public string Custom14 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 15 for the transaction.
        /// </summary>
        public string Custom15 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 16 for the transaction.
        /// </summary>
        public string Custom16 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 17 for the transaction.
        /// </summary>
        public string Custom17 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 18 for the transaction.
        /// </summary>
        public string Custom18 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 19 for the transaction.
        /// </summary>
        public string Custom19 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the custom field 20 for the transaction.
        /// </summary>
        public string Custom20 { get; set; } = null!;

        /// <summary>
        /// Gets or sets the customer ID for the transaction.
        /// </summary>
        public string CustomerId { get; set; } = null!;

        /// <summary>
        /// Gets or sets the authorization code for the transaction.
        /// </summary>
        public string AuthCode { get; set; } = null!;

        /// <summary>
        /// Gets or sets whether to use the client IP for the transaction.
        /// </summary>
        public bool UseClientIp { get; set; }

        /// <summary>
        /// Gets or sets the username for the transaction.
        /// </summary>
        public string UserName { get; set; } = null!;

        /// <summary>
        /// Gets or sets the tax amount for the transaction.
        /// </summary>
        public double Tax { get; set; }

        /// <summary>
        /// Gets or sets the tip amount for the transaction.
        /// </summary>
        public double? Tip { get; set; }

        /// <summary>
        /// Gets or sets whether to send an SMS receipt for the transaction.
        /// </summary>
        public bool SendSMSReceipt { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether to enable tip prompt for the transaction.
        /// </summary>
        public bool EnableTipPrompt { get; set; }

        /// <summary>
        /// Whether the cardholder is present (the newer keyed flow sets it).
        /// </summary>
        public Domain.Models.CardholderPresentCode CardholderPresentType { get; set; }

        /// <summary>
        /// How the card was entered ("Manual" for a keyed card not present).
        /// </summary>
        public string Entry { get; set; }

        /// <summary>
        /// If never set, this holds the zero value of CardOrCheckOption.
        /// </summary>
        public CardOrCheckOption CardOrCheck { get; set; }
        /// <summary>
        /// TipAmount and Tip share one value. Reading TipAmount turns a null Tip into 0, and
        /// setting it always leaves Tip non-null. So with Tip null, TipAmount reads 0. After
        /// TipAmount = 2.5, Tip reads 2.5, and after TipAmount = 0, Tip reads 0 rather than null,
        /// so "no tip given" can no longer be told apart from a zero tip.
        /// </summary>
        public double TipAmount { get => Tip ?? 0; set => Tip = value; }
        /// <summary>
        /// The fee, its tax amount and its tax rate are three separate values. Nothing in this
        /// class works out ConvenienceFeeTaxAmount from ConvenienceFeeTaxRate or checks that they
        /// agree, so whoever sets one must keep the others consistent. All three start at 0.
        /// </summary>
        public double ConvenienceFee { get; set; }
        public double ConvenienceFeeTaxAmount { get; set; }
        public double ConvenienceFeeTaxRate { get; set; }
        /// <summary>
        /// IncludeTax and IncludeCardConvenienceFee both start false, so a tax or fee amount stays
        /// in its own property and is not included unless the caller turns the flag on.
        /// </summary>
        public bool IncludeTax { get; set; }
        public bool IncludeCardConvenienceFee { get; set; }

        /// <summary>Whether the transaction's signature is kept, and its lines (the swipe screens set them).</summary>
        public bool Saved { get; set; }
        /// <summary>
        /// This starts null, not as an empty array, so code that loops over the items must check
        /// for null first.
        /// </summary>
        public TransactionItem[] TransactionItems { get; set; }
    }
}
