using System;

namespace BelviLix
{
    /// <summary>
    /// What the custom date filter page reads and sets on its view model: which range it picks
    /// (from a date, or the past week), and the calendar's bounds.
    /// </summary>
    public partial class CustomDateTimeFilterViewModel
    {
        private CustomFilterType _selectedCustomFilterType;

        public CustomFilterType SelectedCustomFilterType
        {
            get => _selectedCustomFilterType;
            set => SetProperty(ref _selectedCustomFilterType, value);
        }

        public DateTime MaxCalendarDate { get; set; }

        public DateTime MinCalendarDate { get; set; }
    }

    public enum CustomFilterType
    {
        None,
        FromDate,
        FromWeek
    }
}
