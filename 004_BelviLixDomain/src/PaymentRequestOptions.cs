/*
 * Maps the JSON name ssoKey onto a write-only property of the payment request options.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Domain
{
    public class PaymentRequestOptions
    {
        private const string ssoKey = "ssoKey";

        private string? ssoKeyValue;
        [JsonPropertyName(ssoKey)]
        public string? v1_ssoKey { set { } }
    }
}
