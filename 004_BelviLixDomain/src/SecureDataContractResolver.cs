/*
 * Controls Newtonsoft.Json serialization so that names listed by GetSecureDataNames are left out
 * of the output. The resolver hides matching properties on any type. It gives string-to-string
 * dictionaries a converter that skips matching keys. It gives string REST results a converter that
 * URL-decodes the data and strips matching values from the text with regular expressions. Both
 * converters write only; reading throws NotSupportedException.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using BelviLix.Mobile.Data.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using static BelviLix.Domain.SecureDataExtesnion;


namespace BelviLix.Domain
{
    /// <summary>
    /// Write-only converter attached by SecureDataContractResolver to every string-to-string
    /// dictionary.
    /// </summary>
    internal class SensitiveDataJsonDictionaryConverter : JsonConverter<IDictionary<string, string>>
    {
        public override IDictionary<string, string> ReadJson(JsonReader reader, Type objectType, IDictionary<string, string> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, IDictionary<string, string> value, JsonSerializer serializer)
        {
            // The dictionary is written as an array of one-property objects rather than a single
            // object. For example, {"a":"1","xCVV":"9"} becomes [{"a":"1"}].
            writer.WriteStartArray();
            foreach (KeyValuePair<string, string> pair in value)
            {
                var key = pair.Key;

                // The key must match a listed name exactly, including case, for the entry to be
                // skipped.
                if (GetSecureDataNames().Contains(key)) continue;

                writer.WriteStartObject();
                writer.WritePropertyName(key);
                writer.WriteValue(pair.Value);
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }

    /// <summary>
    /// Writes a string REST result with its Data URL-decoded and sensitive values stripped, and
    /// its exception as text. Reading is not supported.
    /// </summary>
    internal class SensitiveDataJsonRestResultConverter : JsonConverter<RestResult<string>>
    {
        public override RestResult<string> ReadJson(JsonReader reader, Type objectType, RestResult<string> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, RestResult<string> value, JsonSerializer serializer)
        {
            writer.WriteStartObject();

            writer.WritePropertyName(nameof(RestResult<string>.Data));

            // The data is URL-decoded before the patterns run, so encoded separators become plain
            // & and quote characters. Null data stays null, skips the loop and is written as null.
            var decodedValue = System.Web.HttpUtility.UrlDecode(value.Data);

            if (decodedValue != null)
            foreach (var _sensitiveName in GetSecureDataNames())
            {
                // This removes name=value pairs from form-encoded text, up to and including the
                // next & or quote character, or up to the end of the text.
                decodedValue =
                    System.Text.RegularExpressions.Regex.Replace(decodedValue, _sensitiveName + "\\=([\\s\\S]*?)(&|\"|$)", "");
                // Removes JSON-style pairs: a quoted name, any one character, a quoted value and
                // any trailing commas. For example, {"xCVV":"123","a":"b"} becomes {"a":"b"}.
                decodedValue =
                    System.Text.RegularExpressions.Regex.Replace(decodedValue, "\"" + _sensitiveName + "\".\"([\\s\\S]*?)\",*", "");
            }

            writer.WriteValue(decodedValue);

            // The exception is written as its ToString text, or null when there is none.
            writer.WritePropertyName(nameof(value.Exception));
            writer.WriteValue(value.Exception?.ToString());

            writer.WritePropertyName(nameof(value.IsSuccessful));
            writer.WriteValue(value.IsSuccessful);

            writer.WriteEndObject();
        }
    }

    public class SecureDataContractResolver : DefaultContractResolver
    {
        protected override JsonContract CreateContract(Type objectType)
        {
            var contract = base.CreateContract(objectType);

            // Only the exact closed type RestResult<string> gets the filtering converter. Other
            // RestResult types serialize normally.
            if (objectType == typeof(RestResult<string>))
            {
                contract.Converter = new SensitiveDataJsonRestResultConverter();
            }

            return contract;
        }

        protected override JsonDictionaryContract CreateDictionaryContract(Type objectType)
        {
            var contract = base.CreateDictionaryContract(objectType);

            // Only dictionaries with both string keys and string values get the key-skipping
            // converter.
            if (contract.DictionaryKeyType == typeof(string) && contract.DictionaryValueType == typeof(string))
            {
                contract.Converter = new SensitiveDataJsonDictionaryConverter();
            }

            return contract;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // Any property whose serialized name is listed gets a ShouldSerialize of false, so it
            // is omitted for every instance.
            if (GetSecureDataNames().Contains(property.PropertyName))
            {
                property.ShouldSerialize = instance => false;
            }

            return property;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            var list = base.CreateProperties(type, memberSerialization);

            // Applies the same hiding check to every property in the list returned by the base
            // method.
            foreach (JsonProperty prop in list)
            {
                if (GetSecureDataNames().Contains(prop.PropertyName))
                {
                    prop.ShouldSerialize = instance => false;
                }
            }

            return list;
        }
    }
}
