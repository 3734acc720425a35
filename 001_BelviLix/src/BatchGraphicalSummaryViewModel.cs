/*
 * Holds one summed Batch and a date-range choice and turns them into display strings and
 * donut-chart slices for the batch summary view. The amount and chart properties are computed on
 * each read from TotalBatch, so setting TotalBatch raises change notifications for all of them,
 * while SetDateRange does the same for DateRange alone. Title depends only on IsOpenBatches, which
 * is fixed at construction.
 */
using System.Collections.Generic;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// The summed totals of the open or closed batches shown, and their date range, for the
    /// batches' summary view.
    /// </summary>
    public class BatchGraphicalSummaryViewModel : BaseViewModel
    {
        Batch _totalBatch;
        BatchesDateRangeType _dateRange;

        /// <summary>
        /// IsOpenBatches is get-only and can be assigned only here; the initial range goes through
        /// SetDateRange so it raises its notification the same way later changes do.
        /// </summary>
        public BatchGraphicalSummaryViewModel(Batch totalBatch, bool isOpenBatches, BatchesDateRangeType dateRange)
        {
            IsOpenBatches = isOpenBatches;
            TotalBatch = totalBatch;
            SetDateRange(dateRange);
        }

        public bool IsOpenBatches { get; }

        public string Title => IsOpenBatches ? "Open Batches" : "Closed Batches";

        public Batch TotalBatch
        {
            get => _totalBatch;
            set
            {
                // The derived properties cache nothing, so each one is notified by name here; any
                // new property computed from TotalBatch needs its own line below, or the view
                // keeps showing the old value.
                SetProperty(ref _totalBatch, value);
                RaisePropertyChanged(nameof(Sale));
                RaisePropertyChanged(nameof(Credit));
                RaisePropertyChanged(nameof(Void));
                RaisePropertyChanged(nameof(Total));
                RaisePropertyChanged(nameof(ChartItems));
            }
        }

        public string DateRange => _dateRange.BatchDateRangeLocalization();

        public void SetDateRange(BatchesDateRangeType dateRange)
        {
            _dateRange = dateRange;
            RaisePropertyChanged(nameof(DateRange));
        }

        public string Sale => Batch.StringFormat(TotalBatch?.Sale?.Amount, TotalBatch?.Sale?.Count);
        public string Credit => Batch.StringFormat(TotalBatch?.Credit?.Amount, TotalBatch?.Credit?.Count);
        public string Void => Batch.StringFormat(TotalBatch?.Void?.Amount, TotalBatch?.Void?.Count);
        public string Total => Batch.StringFormat(TotalBatch?.Total?.Amount, TotalBatch?.Total?.Count);

        /// <summary>
        /// The sale, credit and void amounts as the slices of the batch list's donut chart.
        /// </summary>
        public List<ChartItem> ChartItems => ChartItem.AddColorsToChartItems(new List<ChartItem>
        {
            new ChartItem("Sale", TotalBatch?.Sale?.Amount ?? 0d),
            new ChartItem("Credit", TotalBatch?.Credit?.Amount ?? 0d),
            new ChartItem("Void", TotalBatch?.Void?.Amount ?? 0d),
        }, Colors.DarkDefaultPurple, Colors.DefaultPurple);
    }
}
