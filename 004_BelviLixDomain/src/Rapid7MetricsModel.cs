/*
 * Tag and type strings for metrics events. Because nameof makes each constant's value equal to its
 * own name, HomepagePlusButton holds "HomepagePlusButton", and renaming a member changes the
 * string.
 */
namespace BelviLix.Domain
{
    public static class MetricsTags
    {
        public const string HomepagePlusButton = nameof(HomepagePlusButton);
        public const string NewTransactions = nameof(NewTransactions);
        public const string DeviceProcessingTransaction = nameof(DeviceProcessingTransaction);
        public const string ManualTransactions = nameof(ManualTransactions);
        public const string Transactions = nameof(Transactions);
        public const string Customers = nameof(Customers);
        public const string More = nameof(More);
        public const string Settings = nameof(Settings);
        public const string RecurringSchedules = nameof(RecurringSchedules);
        public const string Batches = nameof(Batches);
    }

    /// <summary>
    /// The underscores belong to the identifier, so they appear in the value too: page_visit holds
    /// "page_visit".
    /// </summary>
    public static class MetricsType
    {
        public const string page_visit = nameof(page_visit);
        public const string click = nameof(click);
    }
}
