/*
 * Wraps an xAvsResultCode string, written and read as a {"Value": ...} object by
 * xAvsResultCodeTypeConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    [JsonConverter(typeof(xAvsResultCodeTypeConverter))]
    public class xAvsResultCode : SingleValueType<string>
    {
        public xAvsResultCode(string val) : base(val)
        {
        }
    }
}
