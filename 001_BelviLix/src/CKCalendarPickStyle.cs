namespace BelviLix
{
    /// <summary>
    /// Chooses whether a calendar tap sets the start or the end of a range.
    /// </summary>
    public enum CKCalendarPickStyle
    {
        StartDate,
        EndDate
    }
}
