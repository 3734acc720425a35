/*
 * Record response carrying payment-request Content and Subject in Data, beside the revision
 * fields.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorSendPaymentRequestManagementRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorSendPaymentRequestManagementRecordDataDto Data { get; set; }
    }
}
