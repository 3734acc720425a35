/*
 * Supplies selectable country and timezone lists, each with a default value.
 */
using System.Collections.Generic;

namespace BelviLix
{
    public interface ILookupService
    {
        string DefaultCountry { get; }
        IEnumerable<string> GetCountries();
        string DefaultTimezone { get; }
        IEnumerable<string> GetTimezones();
    }
}
