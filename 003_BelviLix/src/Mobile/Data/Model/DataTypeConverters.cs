/*
 * Base types for values carried as a JSON object with one Value property: SingleValueType<T> holds
 * the value, and BaseValueTypeConverter<T> reads and writes that {"Value": ...} shape, leaving
 * each subclass to build its concrete wrapper from the token.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Web;

namespace BelviLix.Mobile.Data.Model
{
    public class SingleValueType<T>
    {
        public T Value { get; }
        protected virtual void Validate(T val) { }

        public SingleValueType(T val)
        {
            // Validate runs inside the base constructor, before Value is assigned and before any
            // derived constructor body has run.
            Validate(val);
            Value = val;
        }
    }

    public abstract class BaseValueTypeConverter<T> : JsonConverter<SingleValueType<T>>
    {
        protected abstract SingleValueType<T> Provide(JToken val);
        protected virtual object WriteJsonPrepareValue(T value)
        {
            return value;
        }

        public override SingleValueType<T> ReadJson(JsonReader reader, Type objectType, SingleValueType<T> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null yields a null wrapper without calling Provide.
            if (reader.TokenType == JsonToken.Null)
                return null;

            JObject jObject = JObject.Load(reader);
            // A missing Value property hands a null token to Provide.
            JToken val = jObject["Value"];
            return Provide(val);
        }

        public override void WriteJson(JsonWriter writer, SingleValueType<T> value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("Value");
            var val = WriteJsonPrepareValue(value.Value);
            writer.WriteValue(val);
            writer.WriteEndObject();
        }
    }
}
