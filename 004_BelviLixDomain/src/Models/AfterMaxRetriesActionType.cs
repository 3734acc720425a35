/*
 * Lists what a schedule does once retries run out; ContinueNextInterval is the default.
 */
namespace BelviLix.Domain.Models
{
    public enum AfterMaxRetriesActionType
    {
        ContinueNextInterval,
        Disable,
        CancelSchedule,
        SuspendPerSchedule,
        NotifyCustomerAndFail,
        MarkScheduleInGoodStanding
    }
}
