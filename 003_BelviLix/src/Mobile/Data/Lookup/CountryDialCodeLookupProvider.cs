/*
 * Supplies a default country dial code entry for the lookup provider.
 */
using System.Linq;

namespace BelviLix.Mobile.Data.Lookup
{
    public partial class CountryDialCodeLookupProvider : ILookupProvider
    {

        public CountryDialCode DefaultCountryDialCode
        {
            get
            {
                // Each read calls GetSupportedCountryCodeList and projects its display strings
                // before returning.
                var supportedCountryCodes = GetSupportedCountryCodeList()
                    .Select(cc => cc.CountryWithDialCode)
                    .ToList();

                // A new instance is built on every read, so two reads are never the same
                // reference, and changing one leaves later reads unaffected.
                return new CountryDialCode(
                     country: "United States of America"
                     , dialCode: "01"
                     , acronym: "US"
                 );
            }
        }
    }
}
