/*
 * Carries one SSO key, set by the constructor and changeable afterwards.
 */
namespace BelviLix.Domain.Models
{
    public class PaymentRequestOptions
    {
        public string ssoKey { get; set; }

        public PaymentRequestOptions(string ssoKey)
        {
            this.ssoKey = ssoKey;
        }
    }
}
