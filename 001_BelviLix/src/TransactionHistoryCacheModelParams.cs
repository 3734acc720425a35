/*
 * Holds the query for transaction history and the dashboard: a HistoryDate preset, a date range,
 * the last request, an optional filter, a record cap defaulting to 20 and a field list, all fixed
 * at construction. Setting HistoryDate fills in BeginDate and EndDate for the Today, ThisWeek and
 * ThisMonth presets. The file also defines a fixed start/end pair for a custom date range.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public class TransactionHistoryCacheModelParams
    {
        private HistoryDate historyDate;
        private DateTime? beginDate;
        private DateTime? endDate;
        private LastHistoryRequest lastRequest;
        private ITransactionHistoryFilter filter;
        private int maxRecords;
        private string fields;

        /// <summary>
        /// Write-only: the value is kept in historyDate but cannot be read back. Presets not
        /// handled in the switch, such as Custom, leave the dates unchanged.
        /// </summary>
        public HistoryDate HistoryDate
        {
            set
            {
                historyDate = value;
                switch (value)
                {
                    case HistoryDate.Today:
                        // Both ends are set from separate reads of the current time, so EndDate
                        // can be marginally later than BeginDate.
                        BeginDate = DateTime.Now;
                        EndDate = DateTime.Now;
                        break;
                    // Weeks start on Sunday. On a Wednesday, DayOfWeek is 3, so BeginDate is three
                    // days back at the current time of day and EndDate is now.
                    case HistoryDate.ThisWeek:
                        DayOfWeek firstDayOfWeek = DateTime.Now.DayOfWeek;
                        BeginDate = (firstDayOfWeek == DayOfWeek.Sunday) ? DateTime.Now : DateTime.Now.AddDays(-(int)firstDayOfWeek);
                        EndDate = DateTime.Now;
                        break;
                    case HistoryDate.ThisMonth:
                        DateTime today = DateTime.Now;
                        // Midnight on the first of the current month; on 17 March, for example,
                        // this gives 1 March 00:00.
                        BeginDate = new DateTime(today.Year, today.Month, 1);
                        EndDate = DateTime.Now;
                        break;
                }
            }
        }

        public DateTime? BeginDate
        {
            get => beginDate;
            private set => beginDate = value;
        }
        public DateTime? EndDate
        {
            get => endDate;
            private set => endDate = value;
        }
        public LastHistoryRequest LastRequest
        {
            get => lastRequest;
            private set => lastRequest = value;
        }
        public ITransactionHistoryFilter Filter
        {
            get => filter;
            private set => filter = value;
        }

        public int MaxRecords
        {
            get => maxRecords;
            private set => maxRecords = value;
        }
        public string Fields
        {
            get => fields;
            private set => fields = value;
        }

        public TransactionHistoryCacheModelParams(HistoryDate historyDate, DateTime? beginDate, DateTime? endDate, LastHistoryRequest lastRequest,
                                                   ITransactionHistoryFilter filter = null, int maxRecords = 20,
                                                   string fields = null) : base()
        {
            // HistoryDate is set first, and then the beginDate and endDate arguments overwrite
            // whatever the preset computed, including with null.
            HistoryDate = historyDate;
            BeginDate = beginDate;
            EndDate = endDate;
            LastRequest = lastRequest;
            Filter = filter;
            MaxRecords = maxRecords;
            Fields = fields;
        }
    }

    /// <summary>
    /// Start and end times, fixed at construction through private setters.
    /// </summary>
    public class CustomDateFiltePayloadForPreviousPage
    {
        private DateTime startDateTime;
        private DateTime endDateTime;

        public DateTime StartDateTime
        {
            get => startDateTime;
            private set => startDateTime = value;
        }
        public DateTime EndDateTime
        {
            get => endDateTime;
            private set => endDateTime = value;
        }

        public CustomDateFiltePayloadForPreviousPage(DateTime startDate, DateTime endDate)
        {
            StartDateTime = startDate;
            EndDateTime = endDate;
        }
    }
}
