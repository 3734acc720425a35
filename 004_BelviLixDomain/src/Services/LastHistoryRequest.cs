/*
 * Carries one page of transaction history: the items, the requested date range, whether more pages
 * exist and a reference number. It also exposes the DateTime of the page's last item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain
{
    public class LastHistoryRequest
    {
        public IEnumerable<TransactionHistory> Items { get; set; }
        public HistoryDate DateType { get; }
        public DateTime BeginDate { get; }
        public DateTime EndDate { get; }
        public DateTime? OldestTransactionDate { get; }
        public bool HasMore { get; }
        public string RefNum { get; }

        public LastHistoryRequest(IEnumerable<TransactionHistory> _items, DateTime _beginDate, DateTime _endDate, bool _hasMore, string _refNum)
        {
            Items = _items;
            BeginDate = _beginDate;
            EndDate = _endDate;
            HasMore = _hasMore;
            RefNum = _refNum;

            // The last item's DateTime is treated as the oldest, which holds only if the items
            // come ordered newest first. A null or empty sequence leaves OldestTransactionDate
            // null. Because the value is taken only here, assigning Items later does not update
            // it.
            if (Items?.Any() == true)
            {
                OldestTransactionDate = Items.Last().DateTime;
            }
        }
    }
}
