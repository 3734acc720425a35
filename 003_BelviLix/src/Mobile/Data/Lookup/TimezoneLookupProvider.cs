using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Mobile.Data.Lookup
{
    /// <summary>
    /// Time zone ids of this machine; the local one by default.
    /// </summary>
    public class TimezoneLookupProvider : ILookupProvider
    {
        public string ProvideDefaultLookupValue()
        {
            return TimeZoneInfo.Local.Id;
        }

        public IEnumerable<string> ProvideLookup()
        {
            return TimeZoneInfo.GetSystemTimeZones().Select(tz => tz.Id);
        }
    }
}
