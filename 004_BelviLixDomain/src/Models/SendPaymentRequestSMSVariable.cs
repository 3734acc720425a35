namespace BelviLix.Domain.Models
{
    /// <summary>
    /// The values SendSMSService fills into the payment-request text template.
    /// </summary>
    public class SendPaymentRequestSMSVariable
    {
        public string PaymentSiteName { get; set; }
        public string SecurityKey { get; set; }
    }
}
