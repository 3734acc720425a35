/*
 * Lists the last run's outcome for a schedule; None is the zero default.
 */
namespace BelviLix.Domain.Models
{
    public enum ScheduleLastTransactionStatusType
    {
        None,
        Approved,
        Error,
        Declined
    }
}
