using System.Globalization;
using BelviLix.Common;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// A transaction's amounts as the VP3300 screens read them (t.Amount.Authorize): the amount
    /// the gateway authorized.
    /// </summary>
    public partial class Transaction
    {
        public TransactionAmounts Amount => new TransactionAmounts(AuthorizedAmount);
    }

    public class TransactionAmounts
    {
        public TransactionAmounts(string authorizedAmount)
        {
            double.TryParse(authorizedAmount, NumberStyles.Number, CultureInfo.InvariantCulture, out var amount);
            Authorize = new Amount(amount);
        }

        public Amount Authorize { get; }
    }
}
