using System;
using Newtonsoft.Json;

namespace BelviLix.Mobile.Data.Model
{
    /// <summary>
    /// Reads a JSON string into a CleanString (which decodes it) and writes its Value back.
    /// </summary>
    public class CleanStringTypeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(CleanString);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : new CleanString(reader.Value?.ToString());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((value as CleanString)?.Value);
        }
    }
}
