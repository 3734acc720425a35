using System;
using System.Net;
using Newtonsoft.Json;

namespace BelviLix.Domain.Models.PaymentEngine
{
    /// <summary>
    /// A terminal's address is stored as its text ("192.168.1.20"); Json.NET can't write an
    /// IPAddress's own properties (ScopeId throws for an IPv4 address).
    /// </summary>
    public class IPAddressJsonConverter : JsonConverter<IPAddress>
    {
        public override void WriteJson(JsonWriter writer, IPAddress value, JsonSerializer serializer) =>
            writer.WriteValue(value?.ToString());

        public override IPAddress ReadJson(JsonReader reader, Type objectType, IPAddress existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            reader.Value is string text ? IPAddress.Parse(text) : null;
    }
}
