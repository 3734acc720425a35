namespace BelviLix
{
    /// <summary>
    /// Chooses whether a calendar tap sets the start or the end of a range.
    /// </summary>
    public enum CKCalendarPickStyle
    {
        StartDate,
        EndDate,
        // CKCalendar's month navigation: by months or by days
        Mounth,
        Days
    }
}
