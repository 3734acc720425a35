namespace BelviLix.Common
{
    /// <summary>
    /// Marks a recurring schedule as the recurring API sends it.
    /// </summary>
    public interface IRecurringScheduleDto
    {
    }
}
