/*
 * Builds query options for transaction history and for closed batches from a principal key and a
 * date range.
 */
using BelviLix.Domain.Models;
using System;

namespace BelviLix.Domain.Factory
{
    public interface IOptionsFactory
    {
        TransactionHistoryOptions CreateAllTransactionsOptions(string principalKey, DateTime beginDate, DateTime endDate, int maxRecords, string xFields);

        /// <summary>
        /// The three history builders share one signature, each taking a record limit and a field
        /// list, and their names alone tell which transactions each selects.
        /// </summary>
        TransactionHistoryOptions CreateApprovedTransactionsOptions(string principalKey, DateTime beginDate, 
            DateTime endDate, int maxRecords, string xFields);

        TransactionHistoryOptions CreateDeclinedTransactionsOptions(string principalKey, DateTime beginDate, 
            DateTime endDate, int maxRecords, string xFields);

        /// <summary>
        /// Batch options take a batch identifier instead of a record limit and fields.
        /// </summary>
        BatchOptions CreateClosedBatchOptions(string principalKey, DateTime beginDate, DateTime endDate, string batch);
    }
}
