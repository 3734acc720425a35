/*
 * Chooses whether CKCalendar moves its shown date by months or by days.
 */
namespace BelviLix
{
    public enum CKCalendarPickStyle
    {
        Mounth,
        Days
    }
}
