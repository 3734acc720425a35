/*
 * Holds the core card-entry fields of a transaction: amount and tax, expiry, CVV, cardholder,
 * e-mail receipt, duplicate override, address, postal code and signature.
 */
using System;

namespace BelviLix.Domain.Args
{
    public interface ITransactionMainArgs
    {
        /// <summary>
        /// ChargeAmount and Tax are double, not decimal as in ICurrencyService.
        /// </summary>
        double ChargeAmount { get; set; }
        DateTime ExpirationDate { get; set; }
        string Cvv { get; set; }
        string CardholderName { get; set; }
        bool SendEmailReceipt { get; set; }
        string EmailReceiptAddress { get; set; }
        bool AllowDuplicate { get; set; }
        string Address { get; set; }
        string PostalCode { get; set; }
        string Signature { get; set; }
        double Tax { get; set; }
    }
}
