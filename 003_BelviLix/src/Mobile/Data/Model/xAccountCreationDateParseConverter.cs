/*
 * Turns the raw xAccountCreationDate text of a one-line response into an xAccountCreationDate,
 * URL-decoding it as UTF-8 and parsing it with en-US date rules.
 */
using System;
using System.Globalization;
using System.Web;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data.Model
{
    public class xAccountCreationDateParseConverter : IParseConverter
    {
        public string PropertyName => "xAccountCreationDate";
        public Func<string, object> Cleanup => (input) =>
        {
            // Blank input yields a wrapper holding default(DateTime); text DateTime.Parse cannot
            // read makes it throw.
            DateTime d = default(DateTime);

            if (!string.IsNullOrWhiteSpace(input))
            {
                var dateText = HttpUtility.UrlDecode(input, System.Text.Encoding.UTF8);
                dateText = dateText.Replace('+', ' ');
                var culture = CultureInfo.CreateSpecificCulture(xAccountCreationDate.CultureInfoIdentifier);
                d = DateTime.Parse(dateText, culture);
            }

            return new xAccountCreationDate(d);
        }; 
    }
}
