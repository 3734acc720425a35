/*
 * Receives the time zone that was picked, as text.
 */
namespace BelviLix
{
    public interface ITimezonePickedReciver
    {
        void RecivedTimezone(string timezone);
    }
}
