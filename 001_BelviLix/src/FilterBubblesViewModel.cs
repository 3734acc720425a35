/*
 * Labels the transaction history's filter bubbles by filter type and builds the history filter
 * from them. ProduceFilter takes the filter object from transactionService and writes each
 * bubble's value onto the matching field. When two bubbles share a type, the later one wins.
 */
using System.Collections.Generic;
using System.Globalization;
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The filter bubbles of the transaction history; ProduceFilter turns them into the history
    /// request's filter.
    /// </summary>
    public class FilterBubblesViewModel : BaseFilterBubblesViewModel<HistoryFilterType>
    {
        private readonly ITransactionService transactionService;

        public FilterBubblesViewModel(ITransactionService transactionService)
        {
            this.transactionService = transactionService;
        }

        /// <summary>
        /// Returns null for a filter type with no case here.
        /// </summary>
        public string BubbleTextFromFilterType(HistoryFilterType filterType)
        {
            switch (filterType)
            {
                case HistoryFilterType.Amount: return "Amount";
                case HistoryFilterType.CardNumber: return "Card";
                case HistoryFilterType.CardholderName: return "Name";
                case HistoryFilterType.OptionsTransactionType: return "Type";
                case HistoryFilterType.Custom01: return "Custom01";
                case HistoryFilterType.Status: return "Status";
                case HistoryFilterType.Batch: return "Batch";
                default: return null;
            }
        }

        /// <summary>
        /// Null when there are no bubbles.
        /// </summary>
        public ITransactionHistoryFilter ProduceFilter()
        {
            // With no bubbles there is no filter at all, rather than an empty one.
            if (Bubbles.Count == 0) return null;

            // Bubbles set fields on this object; fields without a bubble are not touched here.
            var filter = transactionService.TransactionHistoryFilter;
            foreach (var bubble in Bubbles)
            {
                switch (bubble.FilterType)
                {
                    case HistoryFilterType.Amount:
                        // Parsed with the invariant culture and NumberStyles.Any, so "1,234.50"
                        // gives 1234.5. A value that does not parse leaves Amount unchanged.
                        if (double.TryParse(bubble.Value?.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var amount))
                            filter.Amount = amount;
                        break;
                    case HistoryFilterType.CardNumber:
                        filter.Cardnumber = bubble.Value?.ToString().Trim();
                        break;
                    case HistoryFilterType.CardholderName:
                        filter.CardholderName = bubble.Value?.ToString().Trim();
                        break;
                    case HistoryFilterType.OptionsTransactionType:
                        // A value that is not a sequence of TransactionType sets TransactionTypes
                        // to null.
                        filter.TransactionTypes = bubble.Value as IEnumerable<TransactionType>;
                        break;
                    case HistoryFilterType.Custom01:
                        filter.Custom01 = bubble.Value?.ToString().Trim();
                        break;
                    case HistoryFilterType.Status:
                        // A value that is not a TransactionHistoryStatus leaves the status
                        // unchanged.
                        if (bubble.Value is TransactionHistoryStatus status)
                            filter.TransactionStatus = status;
                        break;
                    case HistoryFilterType.Batch:
                        filter.Batch = bubble.Value?.ToString().Trim();
                        break;
                }
            }
            return filter;
        }
    }
}
