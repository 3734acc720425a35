/*
 * Carries the values for a payment-request SMS template, the dba and the payment site name, in
 * private fields that [JsonProperty] lets Newtonsoft.Json serialize, while their properties only
 * accept values.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Domain.Models;

namespace BelviLix.Domain.Models
{
    public class SendPaymentRequestSMSTemplate
    {
        [JsonProperty] string dba;
        [JsonProperty] string paymentSiteName;

        public string Dba { [MethodImpl(MethodImplOptions.NoInlining)]set { dba = value; } }
        public string PaymentSiteName { [MethodImpl(MethodImplOptions.NoInlining)]set { paymentSiteName = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendPaymentRequestSMSTemplate() { }
    }
}
