/*
 * Lists what a schedule's nth-of rule counts, from single weekdays to any day; None is zero.
 */
namespace BelviLix.Domain.Models
{
    public enum NthOfType
    {
        None,
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Day,
        Weekday,
        WeekendDay
    }
}
