/*
 * Lists date presets for history; Unknown is zero, and since values are implicit, inserting a
 * member renumbers every later one.
 */
namespace BelviLix.Domain.Models
{
    public enum HistoryDate
    {
        Unknown,
        Today,
        Yesterday,
        ThisMonth,
        Last2Days,
        Last3Days,
        Last4Days,
        Last5Days,
        Last6Days,
        Last7Days,
        Last30Days,
        Last60Days,
        Last90Days,
        LastHour,
        ThisWeek,
        CustomDate
    }
}
