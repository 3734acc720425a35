/*
 * Wraps a URL-encoded string that is decoded once, on construction; its JSON form is handled by
 * CleanStringTypeConverter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    /// <summary>
    /// An input block that is a URL encoded string
    /// </summary>
    [JsonConverter(typeof(CleanStringTypeConverter))]
    public class CleanString
    {
        public string Value { get; set; }

        public CleanString(string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                // Plus signs become spaces first; null or whitespace input is stored unchanged.
                value = value.Replace('+', ' ');
                value = HttpUtility.UrlDecode(value);
            }

            Value = value;
        }
    }
}
