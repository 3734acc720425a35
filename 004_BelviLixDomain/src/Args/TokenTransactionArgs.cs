using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
namespace BelviLix.Domain.Args
{
    /// <summary>
    /// These are transaction arguments for a payment made with a stored token. The masked number is
    /// kept for display.
    /// </summary>
    public class TokenTransactionArgs : TransactionBaseArgs, ITokenTransactionArgs
    {
        public string MaskedCardNumber { get; set; }

        public BelviLix.Domain.Models.Token Token { get; set; }
    }
}
