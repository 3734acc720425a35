namespace BelviLix
{
    /// <summary>
    /// The preset ranges of the custom date filter, as CustomDateFilterContentTypeConverter names them.
    /// </summary>
    public enum CustomDateFilter
    {
        Today,
        ThisMonth,
        ThisYear
    }
}
