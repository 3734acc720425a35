/*
 * Reads the Value token of a serialized xAccountCreationDate back with DateTime.Parse, which uses
 * the current culture rather than en-US.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    public class xAccountCreationDateTypeConverter : BaseValueTypeConverter<DateTime>
    {
        protected override SingleValueType<DateTime> Provide(JToken val)
        {
            var date = DateTime.Parse(val.ToString());
            return new xAccountCreationDate(date);
        }
    }
}
