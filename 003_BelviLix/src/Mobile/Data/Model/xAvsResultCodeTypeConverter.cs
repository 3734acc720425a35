/*
 * Rebuilds an xAvsResultCode from the Value token's text; for a string token ToString gives the
 * text without JSON quotes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    public class xAvsResultCodeTypeConverter : BaseValueTypeConverter<string>
    {
        protected override SingleValueType<string> Provide(JToken val)
        {
            return new xAvsResultCode(val.ToString());
        }
    }
}
