/*
 * Builds an SMS receipt message shaped like SendPaymentRequestSMS but with a
 * SendSMSReceiptTemplate. templateName, to and template are private [JsonProperty] fields written
 * through set-only properties; RequestQuery and Variables are plain auto-properties.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BelviLix.Domain.Models
{
    public class SendSMSReceiptModel
    {
        [JsonProperty] string templateName;
        [JsonProperty] string to;
        [JsonProperty] SendSMSReceiptTemplate template;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendSMSReceiptModel() { }

        public string TemplateName { [MethodImpl(MethodImplOptions.NoInlining)]set { templateName = value; } }
        public string To { [MethodImpl(MethodImplOptions.NoInlining)]set { to = value; } }
        public PrincipalSimple RequestQuery { get; set; }
        public Variables[] Variables { get; set; }
        public SendSMSReceiptTemplate Template { [MethodImpl(MethodImplOptions.NoInlining)]set { template = value; } }
    }
}
