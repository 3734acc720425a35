/*
 * Transaction arguments that add a settable card number to the shared base transaction fields.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
namespace BelviLix.Domain.Args
{
    public class CardNumberTransactionArgs : TransactionBaseArgs, ICardNumberTransactionArgs
    {
        public string CardNumber { get; set; }
    }
}
