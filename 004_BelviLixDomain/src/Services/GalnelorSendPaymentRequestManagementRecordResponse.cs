/*
 * Produces the typed payment-request-message response in one of three ways: from a full reply
 * through FromDto, from a base reply combined with a record the caller already has, or, with no
 * reply, around the built-in subject and body template.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorSendPaymentRequestManagementRecordResponse : GalnelorRecordBaseResponse<GalnelorSendPaymentRequestManagementRecordData>
    {
        /// <summary>
        /// Revision is NewRevision when present, else Revision. A null Data gives a record with
        /// both texts null rather than the template.
        /// </summary>
        public GalnelorSendPaymentRequestManagementRecordResponse(
            GalnelorSendPaymentRequestManagementRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorSendPaymentRequestManagementRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorSendPaymentRequestManagementRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorSendPaymentRequestManagementRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorSendPaymentRequestManagementRecordResponse() : base(GalnelorSendPaymentRequestManagementRecordData.GetDefaultData())
        {
        }
    }
}
