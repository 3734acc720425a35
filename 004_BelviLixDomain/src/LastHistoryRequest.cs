/*
 * Holds the parameters of a transaction history request: the date range, whether more items
 * remain, a reference number and optional cached items.
 */
using System;
using System.Collections.Generic;
using BelviLix.Domain.Models;

namespace BelviLix.Domain
{
    public class LastHistoryRequest
    {
        /// <summary>
        /// We can use cached transaction history elements
        /// </summary>
        public IEnumerable<TransactionHistory> Items { private get; set; }
        public HistoryDate DateType { get; }
        public DateTime BeginDate { get; }
        public DateTime EndDate { get; }
        public DateTime? OldestTransactionDate { get; }
        public bool HasMore { get; }
        public string RefNum { get; }

        public LastHistoryRequest(IEnumerable<TransactionHistory> _items, DateTime _beginDate, DateTime _endDate,
            bool _hasMore, string _refNum)
        {
            // Items can be assigned from outside the class, but its getter is private, so only
            // code inside this class can read it.
            Items = _items;
            BeginDate = _beginDate;
            EndDate = _endDate;
            HasMore = _hasMore;
            RefNum = _refNum;
        }
    }
}
