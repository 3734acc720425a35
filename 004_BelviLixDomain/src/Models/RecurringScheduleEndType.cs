/*
 * Lists how a schedule ends; Never is zero and so the default.
 */
namespace BelviLix.Domain.Models
{
    public enum RecurringScheduleEndType
    {
        Never,
        Date,
        NumberOfPayments
    }
}
