using BelviLix.Common;
using BelviLix.Data;
using System;
using System.Globalization;
using System.Linq;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent single transaction history
    /// </summary>
    public class TransactionHistory 
    {        
        public TransactionHistory()
        {
        }

        //
        // Summary:
        //     Gets or sets the transaction token.
        public string Token { get; set; }

        //
        // Summary:
        //     Gets or sets the transaction's PO number.
        public string PONumber { get; set; }

        //
        // Summary:
        //     Gets or sets the transaction's description.
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the transaction's amount.
        /// NOTE: If the transaction if Voided, this value is Null. You can figure out the original
        /// transaction amount by taking RequestAmount minus the ProcessingFee
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Always the value of the original transaction, regardless if it has been voided or not
        /// Use this when displaying the history, as the Amount can be null
        /// </summary>
        public double RequestAmount { get; set; }

        /// <summary>
        /// Gets the processing fee.
        /// </summary>
        public double ProcessingFee { get; set; }

        /// <summary>
        /// Gets the net sale.
        /// </summary>
        public double NetSale => (IsVoid ? RequestAmount : Amount) - ProcessingFee;

        //
        // Summary:
        //     Gets or sets the account name.
        public string AccountName { get; set; }

        //
        // Summary:
        //     Gets or sets the transaction date.
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the reference number.
        /// </summary>
        public double ReferenceNumber { get; set; }

        //
        // Summary:
        //     Gets or sets the masked card number.
        public string MaskedCardNumber { get; set; }

        /// <summary>
        /// Gets the card last visible digits.
        /// I.e. "1234"
        /// </summary>
        public string CardLastVisibleDigits { get; set; }

        //
        // Summary:
        //     Gets or sets the invoice.
        public string Invoice { get; set; }
        public CardType CardType { get; set; }
        public TransactionHistoryStatus Status { get; set; }
        public TransactionType? TransactionType { get; set; }
        public PaymentType? PaymentType { get; set; }

        /// <summary>
        /// Gets the custom01.
        /// </summary>
        public string Custom01 { get; set; }

        /// <summary>
        /// Gets the custom02.
        /// </summary>
        public string Custom02 { get; set; }

        /// <summary>
        /// Gets the custom03.
        /// </summary>
        public string Custom03 { get; set; }
        public string OrderId { get; set; }
        public AVSCode? AVSCode { get; set; }
        public string Batch { get; set; }
        public string AccountNumber { get; set; }
        public string RoutingNumber { get; set; }
        public string StatusAdditionalMessage { get; set; }
        public string BillingFirstName { get; set; }
        public string BillingLastName { get; set; }
        public string BillingCompany { get; set; }
        public string BillingAddress { get; set; }
        public string BillingCity { get; set; }
        public string BillingProvince { get; set; }
        public string BillingPostcode { get; set; }
        public string BillingCountry { get; set; }
        public string BillingPhoneNumber { get; set; }
        public string BillingEmail { get; set; }
        public string ShippingFirstName { get; set; }
        public string ShippingLastName { get; set; }
        public string ShippingCompany { get; set; }
        public string ShippingAddress { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingProvince { get; set; }
        public string ShippingPostcode { get; set; }
        public string ShippingCountry { get; set; }
        public string ShippingPhoneNumber { get; set; }
        public bool IsVoidable { get; set; }
        public bool IsVoid { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is authentication only.
        /// </summary>
        public bool IsAuthOnly => TransactionTypeExtensions.Is(this.TransactionType, Common.TransactionType.AuthOnly);
        public bool IsRefund { get; set; }
        public bool IsApproved { get; set; }
        public BadgeType? Badge { get; set; }
        public ExpirationDate ExpirationDate { get; set; }

        /// <summary>
        /// Gets the auth code.
        /// </summary>
        public string AuthCode { get; set; }
        
        /// <summary>
        /// Converts SinglerTransactionHistory object to the Record object.
        /// </summary>
        /// <param name="r">Transaction history record.</param>
        /// <returns>Record object.</returns>
        public static TransactionHistory MapRESTModel(Mobile.Data.SingleTransactionHistory r)
        {
            TransactionHistory record = new TransactionHistory();
            record.Token = r.Token;
            // Parse throws on null or non-numeric text; the invariant culture matches the server's
            // point decimal separator.
            record.ReferenceNumber = double.Parse(r.RefNum, CultureInfo.InvariantCulture);
            record.Description = r.Description;
            record.PONumber = r.PONumber;
            record.IsApproved = Mobile.Data.HistoryExtensions.IsApproved(r);
            // Amount is null for voided transactions and is then left at zero; NetSale uses
            // RequestAmount for voids.
            record.Amount = r.Amount == null ? 0 : double.Parse(r.Amount, CultureInfo.InvariantCulture);
            record.RequestAmount = double.Parse(r.RequestAmount, CultureInfo.InvariantCulture);
            record.ProcessingFee = double.Parse(r.ProcessingFee, CultureInfo.InvariantCulture);
            record.MaskedCardNumber = r.MaskedCardNumber;
            if (!string.IsNullOrWhiteSpace(r.MaskedCardNumber))
            {
                // The visible digits are everything after the last 'x'. For example,
                // "xxxxxxxxxxxx1234" gives "1234"; with no 'x' the index is -1, so the whole
                // string is kept.
                int lastIndex = r.MaskedCardNumber.LastIndexOf('x');
                int startIndex = lastIndex + 1;
                var itemsToSkip = r.MaskedCardNumber.Skip(startIndex).ToList();
                record.CardLastVisibleDigits = string.Join("", itemsToSkip);
            }

            // An expiration that cannot be parsed leaves ExpirationDate null instead of failing.
            if (ExpirationDate.TryCreate(r.Exp, out ExpirationDate date))
            {
                record.ExpirationDate = date;
            }
            record.AccountName = r.Name;
            record.DateTime = Mobile.Data.DateTimeParser.Parse(r.EnteredDate);
            record.Invoice = r.Invoice;
            switch (r.ResponseResult)
            {
                case "Approved":
                    record.Status = TransactionHistoryStatus.Approved;
                    break;
                case "Declined":
                    record.Status = TransactionHistoryStatus.Declined;
                    break;
                case "Error":
                    record.Status = TransactionHistoryStatus.Error;
                    Data.Guard.ThrowInNonRelease<InvalidOperationException>(string.IsNullOrWhiteSpace(r?.ResponseError), "Transaction is in an error state, but no error message was given");
                    record.StatusAdditionalMessage = r.ResponseError;
                    break;
                // A transaction still in progress is shown as approved.
                case "InProgress":
                    record.Status = TransactionHistoryStatus.Approved;
                    break;
                default:
                    // An unknown result throws in non-release builds; in release, Status keeps its
                    // default value.
                    Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Missing a status mapping?");
                    break;
            }

            // Card type is only set for credit card commands; other payment types keep the enum
            // default.
            if (Commands.IsCreditCardCommand(r.Command))
            {
                record.CardType = Mappings.CardTypeConverter.From(r.CardType);
            }

            record.PaymentType=PaymentTransactionTypes.GetPaymentType(r.Command);
            record.TransactionType= PaymentTransactionTypes.GetTransactionType(r.Command);
            record.Custom01 = r.Custom01;
            record.Custom02 = r.Custom02;
            record.Custom03 = r.Custom03;
            record.OrderId = r.OrderId;
            record.OrderId = r.OrderId;
            record.AVSCode=Mappings.AVSCodeConverter.From(r.ResponseAVSCode);
            record.Batch = r.ResponseBatch;
            record.AuthCode = r.ResponseAuthCode;
            // Only "1" and "0" are accepted; any other value, null included, aborts the whole
            // mapping.
            if (r.Void == "1")
                record.IsVoid = true;
            else if (r.Void == "0")
                record.IsVoid = false;
            else
                throw new InvalidCastException("History - unable to convert to boolean");

            var transactionType = PaymentTransactionTypes.GetTransactionType(r.Command);
            // Refunds are recognized as the CreditAuth transaction type.
            record.IsRefund = transactionType.Is(Common.TransactionType.CreditAuth);
            if (r.Voidable == "1")
                record.IsVoidable = true;
            else if (r.Voidable == "0")
                record.IsVoidable = false;
            else
                throw new InvalidCastException("History - unable to convert to boolean");

            record.BillingAddress = r.BillStreet;
            record.BillingCity = r.BillCity;
            record.BillingCompany = r.BillCompany;
            record.BillingCountry = r.BillCountry;
            record.BillingFirstName = r.BillFirstName;
            record.BillingLastName = r.BillLastName;
            record.BillingPhoneNumber = r.BillPhone;
            record.BillingPostcode = r.BillZip;
            record.BillingProvince = r.BillState;
            record.BillingEmail = r.BillEmail;
            record.ShippingAddress = r.ShipStreet;
            record.ShippingCity = r.ShipCity;
            record.ShippingCompany = r.ShipCompany;
            record.ShippingCountry = r.ShipCountry;
            record.ShippingFirstName = r.ShipFirstName;
            record.ShippingLastName = r.ShipLastName;
            record.ShippingPhoneNumber = r.ShipPhone;
            record.ShippingPostcode = r.ShipZip;
            record.ShippingProvince = r.ShipState;
            return record;
        }

    }
}
