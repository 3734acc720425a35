/*
 * Gives the fixed list of countries with their dial codes and turns each entry into a lookup
 * value.
 */
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Mobile.Data.Lookup
{
    /// <summary>
    /// The countries offered with their dial codes.
    /// </summary>
    public partial class CountryDialCodeLookupProvider
    {
        /// <summary>
        /// A new list is built on each call, in this order; the first two entries share the code
        /// "01".
        /// </summary>
        public IEnumerable<CountryDialCode> GetSupportedCountryCodeList()
        {
            return new List<CountryDialCode>
            {
                new CountryDialCode("United States of America", "01", "US"),
                new CountryDialCode("Canada", "01", "CA"),
                new CountryDialCode("United Kingdom", "44", "GB"),
                new CountryDialCode("Australia", "61", "AU"),
                new CountryDialCode("Mexico", "52", "MX"),
            };
        }

        public string ProvideDefaultLookupValue()
        {
            return DefaultCountryDialCode.CountryWithDialCode;
        }

        public IEnumerable<string> ProvideLookup()
        {
            // Values come out in list order, one per entry, as each entry's CountryWithDialCode.
            return GetSupportedCountryCodeList().Select(cc => cc.CountryWithDialCode);
        }
    }
}
