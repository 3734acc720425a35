/*
 * Wraps a response DateTime for the xDate field; its JSON goes through xDateTypeConverter and its
 * culture constant feeds xDateParseConverter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    [JsonConverter(typeof(xDateTypeConverter))]
    public class xDate : SingleValueType<DateTime>
    {
        public const string CultureInfoIdentifier = "en-US";
        public xDate(DateTime d) : base(d) { }
    }
}
