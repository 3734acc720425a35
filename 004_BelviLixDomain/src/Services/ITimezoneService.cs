/*
 * Persists, clears and reads the user's time zone name, and lists all zone names plus a general
 * and a Canadian default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface ITimezoneService
    {
        Task<bool> PersistUserTimezone(string timezone);

        Task<bool> ClearPersistedUserTimezone();

        Task<string> GetPersistedUserTimezone();

        IEnumerable<string> GetAllTimezones();

        string GetDefaultTimezone();

        string GetCanadianDefaultTimezone();
    }
}
