/*
 * Gives a transaction its authorized amount as a number parsed from the stored text.
 */
using System.Globalization;
using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    public partial class Transaction
    {
        /// <summary>The transaction's amounts: the one authorized (AuthorizedAmount; 0 when none).</summary>
        public TransactionAmounts Amount => new TransactionAmounts(this);
    }

    public class TransactionAmounts
    {
        private readonly TransactionBase transaction;

        public TransactionAmounts(TransactionBase transaction) => this.transaction = transaction;

        /// <summary>
        /// Parsed afresh on each read with invariant culture: "1,234.50" gives 1234.5, while null
        /// or unparseable text gives 0.
        /// </summary>
        public Amount Authorize => new Amount(double.TryParse(transaction.AuthorizedAmount, NumberStyles.Any, CultureInfo.InvariantCulture, out var amount) ? amount : 0);
    }
}
