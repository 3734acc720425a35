using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BelviLix.Mobile.Data.Lookup
{
    /// <summary>
    /// Country names, from the regions .NET knows; United States by default.
    /// </summary>
    public class CountryLookupProvider : ILookupProvider
    {
        public string ProvideDefaultLookupValue()
        {
            return new RegionInfo("US").EnglishName;
        }

        public IEnumerable<string> ProvideLookup()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => new RegionInfo(c.Name).EnglishName)
                .Distinct()
                .OrderBy(n => n);
        }
    }
}
