/*
 * Lists calendar systems; Gregorian is zero, so None is not the default.
 */
namespace BelviLix.Domain.Models
{
    public enum CalendarType
    {
        Gregorian,
        Hebrew,
        None
    }
}
