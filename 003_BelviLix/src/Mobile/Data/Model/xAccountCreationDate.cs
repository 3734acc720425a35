/*
 * Wraps an account creation DateTime serialized through xAccountCreationDateTypeConverter;
 * CultureInfoIdentifier names the culture xAccountCreationDateParseConverter parses with.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    [JsonConverter(typeof(xAccountCreationDateTypeConverter))]
    public class xAccountCreationDate : SingleValueType<DateTime>
    {
        public const string CultureInfoIdentifier = "en-US";
        public xAccountCreationDate(DateTime d) : base(d) { }
    }
}
