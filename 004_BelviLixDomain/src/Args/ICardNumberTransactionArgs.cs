/*
 * Base transaction arguments contract extended with a settable card number.
 */
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Args
{
    public interface ICardNumberTransactionArgs: IBaseTransactionArgs
    {
        string CardNumber { get; set; }
    }
}
