/*
 * Converts the raw xDate text of a one-line response into an xDate by URL-decoding it as UTF-8 and
 * parsing it with en-US rules.
 */
using System;
using System.Globalization;
using System.Web;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data.Model
{
    public class xDateParseConverter : IParseConverter
    {
        public string PropertyName => "xDate";
        public Func<string, object> Cleanup => (input) =>
        {
            // Blank input gives default(DateTime) rather than an error; text DateTime.Parse cannot
            // read throws.
            DateTime d = default(DateTime);

            if (!string.IsNullOrWhiteSpace(input))
            {
                var dateText = HttpUtility.UrlDecode(input, System.Text.Encoding.UTF8);
                dateText = dateText.Replace('+', ' ');
                var culture = CultureInfo.CreateSpecificCulture(xDate.CultureInfoIdentifier);
                d = DateTime.Parse(dateText, culture);
            }

            return new xDate(d);
        }; 
    }
}
