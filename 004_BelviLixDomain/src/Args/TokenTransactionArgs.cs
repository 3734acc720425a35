/*
 * Token-based transaction arguments that expose inherited base fields under other names and types,
 * plus a token, masked number and cashier details.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
namespace BelviLix.Domain.Args
{
    public class TokenTransactionArgs : TransactionBaseArgs, ITokenTransactionArgs
    {
        public string MaskedCardNumber { get; set; }

        public BelviLix.Domain.Models.Token Token { get; set; }

        /// <summary>
        /// Backed by the inherited double ChargeAmount; each get casts to decimal, which throws
        /// OverflowException beyond decimal range.
        /// </summary>
        public decimal PaymentAmountValue { get => (decimal)ChargeAmount; set => ChargeAmount = (double)value; }
        public decimal TaxAmountValue { get => (decimal)Tax; set => Tax = (double)value; }
        /// <summary>
        /// Stored on its own, not derived from charge plus tax.
        /// </summary>
        public decimal TotalAmountValue { get; set; }
        public string ClientDescription { get => Description; set => Description = value; }
        public string InvoiceNumber { get => Invoice; set => Invoice = value; }
        public string CustomerNumber { get => CustomerId; set => CustomerId = value; }
        public string ShiftCardNumber { get; set; }
        public string CashierNumber { get; set; }
    }
}
