/*
 * Rebuilds the bubble list from a transaction history filter, and leaves it empty when the filter
 * includes the Refunded status.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class HistoryFilterBubblesViewModel : BaseFilterBubblesViewModel<ITransactionHistoryFilter>
    {
        private readonly ITransactionService transactionService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HistoryFilterBubblesViewModel(ITransactionService transactionService)
        {
            this.transactionService = transactionService;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FillBubblesFromFilter(ITransactionHistoryFilter filter)
        {
            // Clearing first means a Refunded filter leaves no stale bubbles from an earlier call.
            Bubbles.Clear();

            // Yields Refunded if any selected status is Refunded, and otherwise the enum's default
            // value.
            var refunded = filter.TransactionStatuses.Where(t => t == TransactionHistoryStatus.Refunded).FirstOrDefault();
            if (refunded != TransactionHistoryStatus.Refunded)
            {
                Bubbles.AddRange(filter.BubbleFilters);
            }
        }
    }
}
