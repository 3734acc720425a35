/*
 * Extends the base transaction args with an optional card number, which is null when absent.
 */
namespace BelviLix.Common;

public class CardNumberTransactionArgs : TransactionBaseArgs, ICardNumberTransactionArgs
{
    public string? CardNumber { get; set; }
}
