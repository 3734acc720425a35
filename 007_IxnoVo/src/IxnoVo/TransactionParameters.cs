/*
 * Holds the arguments of one payment transaction as an NSObject, so that Objective-C callers can
 * set them while the C# side consumes the object as ISDKTransactionArgs. Properties with an Export
 * attribute are visible to Objective-C under their x-prefixed selector names; the rest can be set
 * only from C#. The expiration date is stored as a DateTime and exposed to Objective-C as a string
 * through ExpDate, which converts both ways with the ExpirationDate type. Apart from that pair,
 * every property is a plain auto-property with no validation.
 */
using BelviLix.Common;
using BelviLix.Domain.Args;
using Foundation;
using System;

namespace IxnoVo
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under this name, the name Objective-C code
    /// uses to refer to it.
    /// </summary>
    [Register("TransactionParameters")]
    public class TransactionParameters : NSObject, ISDKTransactionArgs
    {
        /// <summary>
        /// The public parameterless constructor lets the runtime create the object on behalf of
        /// Objective-C callers.
        /// </summary>
        public TransactionParameters() { }

        [Export("xCardNum")]
        public string CardNumber { get; set; }

        /// <summary>
        /// Not exported; Objective-C reaches it only through the xExp string below, and
        /// default(DateTime) means that no date is set.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        [Export("xExp")]
        public string ExpDate
        {
            // Returns an empty string while no date is set, and otherwise the text that
            // ExpirationDate produces for the stored date.
            get => ExpirationDate == default(DateTime) ? string.Empty : new ExpirationDate(ExpirationDate).Value;
            set
            {
                // Text that TryCreate rejects resets the stored date to default(DateTime) instead
                // of throwing, so a later read of ExpDate gives an empty string.
                ExpirationDate = BelviLix.Common.ExpirationDate.TryCreate(value, out ExpirationDate date) ? date.DateValue : default(DateTime);
            }
        }

        [Export("xRefNum")]
        public string ReferenceNumber { get; set; }

        [Export("xAmount")]
        public double ChargeAmount { get; set; }

        [Export("xInvoice")]
        public string Invoice { get; set; }

        [Export("xPoNum")]
        public string PoNumber { get; set; }

        [Export("xDescription")]
        public string Description { get; set; }

        [Export("xName")]
        public string CardholderName { get; set; }

        [Export("xBillFirstName")]
        public string BillingFirstName { get; set; }

        [Export("xBillLastName")]
        public string BillingLastName { get; set; }

        [Export("xBillCompany")]
        public string BillingCompany { get; set; }

        [Export("xBillStreet")]
        public string BillingAddress { get; set; }

        [Export("xBillStreet2")]
        public string BillingAddress2 { get; set; }

        [Export("xBillCity")]
        public string BillingCity { get; set; }

        [Export("xBillState")]
        public string BillingProvince { get; set; }

        [Export("xBillZip")]
        public string BillingPostcode { get; set; }

        [Export("xBillCountry")]
        public string BillingCountry { get; set; }

        [Export("xBillPhone")]
        public string BillingPhoneNumber { get; set; }

        [Export("xShipFirstName")]
        public string ShippingFirstName { get; set; }

        [Export("xShipLastName")]
        public string ShippingLastName { get; set; }

        [Export("xShipCompany")]
        public string ShippingCompany { get; set; }

        [Export("xShipStreet")]
        public string ShippingAddress { get; set; }

        [Export("xShipStreet2")]
        public string ShippingAddress2 { get; set; }

        [Export("xShipCity")]
        public string ShippingCity { get; set; }

        [Export("xShipState")]
        public string ShippingProvince { get; set; }

        [Export("xShipZip")]
        public string ShippingPostcode { get; set; }

        [Export("xShipCountry")]
        public string ShippingCountry { get; set; }

        [Export("xShipPhone")]
        public string ShippingPhoneNumber { get; set; }

        [Export("xCustom01")]
        public string Custom01 { get; set; }

        [Export("xCustom02")]
        public string Custom02 { get; set; }

        [Export("xCustom03")]
        public string Custom03 { get; set; }

        [Export("xAuthCode")]
        public string AuthCode { get; set; }

        /// <summary>
        /// Exported flags keep their C# default of false when Objective-C never sets them.
        /// </summary>
        [Export("xAllowDuplicate")]
        public bool AllowDuplicate { get; set; }

        [Export("xCustReceipt")]
        public bool SendEmailReceipt { get; set; }

        [Export("xEmail")]
        public string EmailReceiptAddress { get; set; }

        /// <summary>
        /// From here on no property carries Export, so these values stay at their defaults unless
        /// C# code sets them.
        /// </summary>
        public string BillingEmail { get; set; }

        public string Cvv { get; set; }

        public string Address { get; set; }

        public string PostalCode { get; set; }

        public string Signature { get; set; }

        public string CustomerId { get; set; }

        public bool UseClientIp { get; set; }

        public string UserName { get; set; }

        public double Tax { get; set; }

        public string Custom04 { get; set; }

        public string Custom05 { get; set; }

        public string Custom06 { get; set; }

        public string Custom07 { get; set; }

        public string Custom08 { get; set; }

        public string Custom09 { get; set; }

        public string Custom10 { get; set; }

        public string Custom11 { get; set; }

        public string Custom12 { get; set; }

        public string Custom13 { get; set; }

        public string Custom14 { get; set; }

        public string Custom15 { get; set; }

        public string Custom16 { get; set; }

        public string Custom17 { get; set; }

        public string Custom18 { get; set; }

        public string Custom19 { get; set; }

        public string Custom20 { get; set; }

        public string UserDevice { get; set; }

        public int CardReaderStatus { get; set; }

        public bool HasPinBlock { get; set; }

        // Set by the app's keyed form only; not exported to Objective-C.
        public BelviLix.Domain.Models.CardholderPresentCode CardholderPresentType { get; set; }

        public string Entry { get; set; }

        // Set by the keyed forms' total and the SDK's form; not exported to Objective-C.
        public CardOrCheckOption CardOrCheck { get; set; }
        public double TipAmount { get; set; }
        public double ConvenienceFee { get; set; }
        public double ConvenienceFeeTaxAmount { get; set; }
        public double ConvenienceFeeTaxRate { get; set; }
        public bool IncludeTax { get; set; }
        public bool IncludeCardConvenienceFee { get; set; }

        // Set by the app's swipe screens only; not exported to Objective-C.
        public bool Saved { get; set; }
        /// <summary>
        /// Defaults to null, not an empty array, when nothing assigns it.
        /// </summary>
        public TransactionItem[] TransactionItems { get; set; }
    }
}
