/*
 * Turns a recurring-report default-values transfer object into a record response, or makes an
 * empty one.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorRecurringReportDefaultValuesRecordResponse : GalnelorRecordBaseResponse<GalnelorRecurringReportDefaultValuesRecordData>
    {
        /// <summary>
        /// NewRevision 9 beats Revision 8; with both null the revision is 0. FromDto converts the
        /// data.
        /// </summary>
        public GalnelorRecurringReportDefaultValuesRecordResponse(GalnelorRecurringReportDefaultValuesRecordResponseDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision ?? 0,
                GalnelorRecurringReportDefaultValuesRecordData.FromDto(responseDto.Data))
        {
        }

        /// <summary>
        /// Empty data for when there is no transfer object.
        /// </summary>
        public GalnelorRecurringReportDefaultValuesRecordResponse() : base(new GalnelorRecurringReportDefaultValuesRecordData())
        {
        }
    }
}
