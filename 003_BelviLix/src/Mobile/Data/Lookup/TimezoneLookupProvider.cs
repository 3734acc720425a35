using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Mobile.Data.Lookup
{
    /// <summary>
    /// Time zone ids of this machine; the API's (ApplicationSettings.ApiTimezone) by default.
    /// </summary>
    public class TimezoneLookupProvider : ILookupProvider
    {
        public string ProvideDefaultLookupValue()
        {
            return BelviLix.Data.ApplicationSettings.ApiTimezone;
        }

        public IEnumerable<string> ProvideLookup()
        {
            return TimeZoneInfo.GetSystemTimeZones().Select(tz => tz.Id);
        }
    }
}
