using System;
using System.Globalization;
using System.Web;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data.Model
{
    public class xDateParseConverter : IParseConverter
    {
        public string PropertyName => "xDate";
        /// <summary>
        /// Blank input gives DateTime.MinValue; "1/2/2020" reads as January 2 under en-US.
        /// </summary>
        public Func<string, object> Cleanup => (input) =>
        {
            DateTime d = default(DateTime);

            if (!string.IsNullOrWhiteSpace(input))
            {
                var dasTime = HttpUtility.UrlDecode(input, System.Text.Encoding.UTF8);
                dasTime = dasTime.Replace('+', ' ');
                var culture = CultureInfo.CreateSpecificCulture(xDate.CultureInfoIdentifier);
                d = DateTime.Parse(dasTime, culture);
            }

            return new xDate(d);
        }; 
    }
}
