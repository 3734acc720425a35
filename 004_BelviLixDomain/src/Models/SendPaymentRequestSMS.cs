/*
 * Builds a payment-request SMS message for JSON. The private templateName, to and template fields
 * carry [JsonProperty], so Newtonsoft.Json writes them even though their properties are set-only.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Domain.Models;

namespace BelviLix.Domain.Models
{
    public class SendPaymentRequestSMS
    {
        [JsonProperty] string templateName;
        [JsonProperty] string to;
        [JsonProperty] SendPaymentRequestSMSTemplate template;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendPaymentRequestSMS() { }

        public string TemplateName { [MethodImpl(MethodImplOptions.NoInlining)]set { templateName = value; } }
        public string To { [MethodImpl(MethodImplOptions.NoInlining)]set { to = value; } }
        /// <summary>
        /// RequestQuery and Variables are public auto-properties, so by default Newtonsoft.Json
        /// writes them under their property names next to the three fields.
        /// </summary>
        public PrincipalSimple RequestQuery { get; set; }
        public SendPaymentRequestSMSVariable[] Variables { get; set; }
        public SendPaymentRequestSMSTemplate Template { [MethodImpl(MethodImplOptions.NoInlining)]set { template = value; } }
    }
}
