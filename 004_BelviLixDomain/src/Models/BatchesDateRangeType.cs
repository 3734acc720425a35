/*
 * Lists preset date ranges for batches; Today is zero and the default.
 */
namespace BelviLix.Domain.Models
{
    public enum BatchesDateRangeType
    {
        Today,
        Yesterday,
        ThisMonth,
        LastMonth,
        Last7Days,
        Last30Days,
        Last60Days,
        CurrentWeek,
        LastWeek
    }
}
