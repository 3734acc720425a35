/*
 * Lists schedule states; Active is zero, so an unset value reads as active.
 */
namespace BelviLix.Domain.Models
{
    public enum RecurringScheduleActiveType
    {
        Active,
        Inactive
    }
}
