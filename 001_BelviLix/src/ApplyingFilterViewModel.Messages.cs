namespace BelviLix
{
    /// <summary>
    /// A refused value is shown as the filter's error (the amount filter's when the text is no amount).
    /// </summary>
    public partial class ApplyingFilterViewModel
    {
        private void NotifyError(string message) => Error = message;
    }

    /// <summary>
    /// What a filter screen sends back when it is applied: the filter, its value or date range,
    /// and whether it was refused.
    /// </summary>
    public class FilterResultMessageModel
    {
        public bool hasError { get; set; }
        public DateFilter historyDateFilterResult { get; set; }
        public FilterType filterType { get; set; }
        public string filterValue { get; set; }
    }
}

namespace BelviLix.Domain.Resources
{
    /// <summary>
    /// The titles and messages of the filter screens.
    /// </summary>
    public static partial class AppResources
    {
        public const string DateFilterTitle = "Date";
        public const string SearchFilterTitle = "Search";
        public const string TerminalFilterTitle = "Terminal";
        public const string DeviceFilterTitle = "Device";
        public const string StatusFilterTitle = "Status";
        public const string MethodFilterTitle = "Payment method";
        public const string CommandFilterTitle = "Transaction type";
        public const string AmountFilterTitle = "Amount";
        public const string AmountFilterError = "Enter an amount";
    }
}
