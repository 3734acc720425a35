/*
 * Builds a transaction on a saved card token instead of raw card data, joining all the argument
 * groups with the token and its masked card number.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Args
{
    public interface ITokenTransactionArgs : IBaseTransactionArgs, ITransactionDetailsArgs, ITransactionMainArgs, IBillingArgs, IShippingArgs, ICustomFieldsArg, ICustomerArgs
    {
        string MaskedCardNumber { get; set; }
        Token Token { get; set; }

        /// <summary>
        /// The sale and invoice fields a follow-up transaction takes from the one before.
        /// </summary>
        decimal PaymentAmountValue { get; set; }
        /// <summary>
        /// These amounts are decimal, while ITransactionMainArgs, also inherited here, holds
        /// ChargeAmount and Tax as double, so both sets of amounts exist side by side on one
        /// object.
        /// </summary>
        decimal TaxAmountValue { get; set; }
        decimal TotalAmountValue { get; set; }
        string ClientDescription { get; set; }
        string InvoiceNumber { get; set; }
        string CustomerNumber { get; set; }
        string ShiftCardNumber { get; set; }
        string CashierNumber { get; set; }
    }
}
