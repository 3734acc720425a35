/*
 * Builds the gross-revenue chart data for the dashboard. The constructor asks the transaction
 * service for the date range matching the filter, merges the incoming transactions into one entry
 * per distinct timestamp, and stores the result in ChartItem. Setting ChartItem raises change
 * notifications for the three formatted totals, which are summed again from ChartItem's
 * transactions on every read.
 */
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix
{
    public class DashboardGrossRevenueViewModel : BaseViewModel
    {
        ITransactionService transactionService;
        ITimezoneLocalizationService timezoneLocalizationService;
        public DashboardGrossRevenueViewModel(ITransactionService transactionService,
            ITimezoneLocalizationService timezoneLocalizationService,
            List<DashboardTransaction> transaction, Domain.Models.HistoryDate dateFilter)
        {
            this.transactionService = transactionService;
            this.timezoneLocalizationService = timezoneLocalizationService;
            ChartItem = new GrossRevenueChartItem();
            // Both out values must be set for the chosen filter, because their Value is read
            // without a null check.
            transactionService.TryGetTodayDateWithRange(dateFilter, out DateTime? beginDateTime, out DateTime? endDateTime);
            ChartItem.BeginDateTime = beginDateTime.Value;
            ChartItem.EndDateTime = endDateTime.Value;
            // Transactions with exactly equal DateTime values are merged into one entry, and the
            // entries are ordered oldest first.
            var transactionGroup = transaction.GroupBy(e => e.DateTime).OrderBy(p => p.Key);
            ChartItem.Transactions = new List<DashboardTransaction>();
            foreach (var grouped in transactionGroup)
            {
                // Credits are summed before taking the absolute value, so credits of -5 and -3
                // give 8, and the merged entry's card type is Unknown.
                ChartItem.Transactions.Add(new DashboardTransaction(timezoneLocalizationService,
                   grouped.Sum(e => e.Sale), Math.Abs(grouped.Sum(e => e.Credit)), grouped.Key, Domain.CardType.Unknown));
            }
        }
        GrossRevenueChartItem _chartItem;
        public GrossRevenueChartItem ChartItem
        {
            set
            {
                SetProperty(ref _chartItem, value);
                // The totals are computed properties with no fields of their own, so replacing
                // ChartItem must notify bindings that they changed.
                RaisePropertyChanged(nameof(SaleTotal));
                RaisePropertyChanged(nameof(CreditTotal));
                RaisePropertyChanged(nameof(Total));
            }
            get => _chartItem;
        }

        /// <summary>
        /// "C" formats the sum as currency in the current culture.
        /// </summary>
        public string SaleTotal => ChartItem.Transactions.Sum(e => e.Sale).ToString("C");
        public string CreditTotal => ChartItem.Transactions.Sum(e => e.Credit).ToString("C");
        public string Total => ChartItem.Transactions.Sum(e => e.Total).ToString("C");
    }
}
