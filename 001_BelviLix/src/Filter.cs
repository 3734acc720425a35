/*
 * Lists filter kinds, grouped by area in the comments, with None = 0 as the default. Later members
 * take implicit values counting up from 1 (Amount = 1, CardNumber = 2), so inserting a member
 * renumbers every member after it.
 */
namespace BelviLix
{
    public enum FilterType
    {
        None = 0,

        //☼ Transactions
        Amount,
        CardNumber,
        CardholderName,
        TransactionType,
        TransactionStatus,
        Batch,

        //☼ Common
        Custom01,
        CustomerID,
        CustomerNumber,
        Company,
        FirstName,
        LastName,
        Email,
        Active,

        //☼ Schedule
        Frequency,
        ScheduleName,
        StartDate,

        //☼ Teams
        RoleTypes,

        //☼ Free text
        Text,

        //☼ History filters of the later design (ApplyingFilterViewModel)
        HistoryDateFilter,
        HistorySearchFilter,
        HistoryTerminalFilter,
        HistoryDeviceFilter,
        HistoryStatusFilter,
        HistoryMethodFilter,
        HistoryCommandFilter,
        HistoryAmountFilter,
        HistoryGlobalFilter,
    }

    /// <summary>
    /// Picks the part of a custom date range being edited: start or end date, start or end time.
    /// </summary>
    public enum CustomDateFilterContentType
    {
        CalendarStartDate,
        CalendarEndDate,
        StartTime,
        EndTime
    }
}
