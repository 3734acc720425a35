/*
 * Lists schedule intervals; None is zero, so an unset interval reads as None.
 */
namespace BelviLix.Domain.Models
{
    public enum IntervalType
    {
        None,
        Day,
        Week,
        Month,
        Year
    }
}
