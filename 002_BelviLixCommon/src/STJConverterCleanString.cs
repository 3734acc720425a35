/*
 * Reads any JSON string into a new CleanString. On write, null or whitespace values become a
 * placeholder string, one marker value becomes JSON null, and any other value is written as its
 * text.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using BelviLix.Mobile.Data.Model;


namespace BelviLix.Common
{
    /// <summary>
    /// Converter for serializing and deserializing our CleanString type
    /// </summary>
    public class STJConverterCleanString : JsonConverter<CleanString>
    {
        /// <summary>
        /// Read our CleanString
        /// </summary>
        public override CleanString Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return new CleanString(reader.GetString());
        }

        /// <summary>
        /// Write our CleanString
        /// </summary>
        public override void Write(Utf8JsonWriter writer, CleanString value, JsonSerializerOptions options)
        {
            // A null value yields true through the ?? fallback, so it takes the placeholder branch
            // and ToString is never called on null.
            bool valWhiteSpace = value?.HasWhiteSpace() ?? true;
            string val = valWhiteSpace ? "[EMPTY STRING]" : value.ToString();
            if (val == "*ISSUED*")
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStringValue(val);
            }
        }
    }
}
