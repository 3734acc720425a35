/*
 * Defines a Json.NET converter that writes a value as the Base64 text of its UTF-8 string form;
 * for example the string "hi" is written as "aGk=".
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace xCore
{
    public sealed partial class modAttributes
    {
        public partial class Base64Converter : JsonConverter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Base64Converter()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(System.Convert.ToString(value))));
            }
        }
    }
}
