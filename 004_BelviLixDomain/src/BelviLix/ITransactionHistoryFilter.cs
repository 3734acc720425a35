using System.Collections.Generic;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// These are the criteria for filtering transaction history.
    /// </summary>
    public interface ITransactionHistoryFilter
    {
        double Amount { get; set; }
        string CardholderName { get; set; }
        string Cardnumber { get; set; }
        /// <summary>
        /// A transaction matches when its type is any one of the types in this set.
        /// </summary>
        IEnumerable<BelviLix.Common.TransactionType> TransactionTypes { get; set; }
        TransactionHistoryStatus TransactionStatus { get; set; }
        string Custom01 { get; set; }
        string Batch { get; set; }

        // The status as HistoryFilterBubblesViewModel reads it (a list of the statuses asked for).
        IEnumerable<TransactionHistoryStatus> TransactionStatuses => new[] { TransactionStatus };
    }
}
