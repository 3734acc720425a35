/*
 * Holds a Content string and a Subject string for the payment-request settings record.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorSendPaymentRequestManagementRecordDataDto
    {
        public string Content { get; set; }
        public string Subject { get; set; }
    }
}
