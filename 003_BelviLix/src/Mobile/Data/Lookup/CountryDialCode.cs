/*
 * Holds a country name, dial code and acronym, and formats the name together with the code for
 * display.
 */
namespace BelviLix.Mobile.Data.Lookup
{
    public class CountryDialCode
    {
        public CountryDialCode(string country, string dialCode, string acronym)
        {
            Country = country;
            DialCode = dialCode;
            Acronym = acronym;
        }

        public string Country { get; set; }
        public string DialCode { get; set; }
        public string Acronym { get; set; }

        public string CountryWithDialCode
        {
            get
            {
                // The dial code is stored without a plus sign and one is added here. For example,
                // "United States of America" with "01" gives "United States of America (+01)".
                return $"{Country} (+{DialCode})";
            }
        }
    }

}
