/*
 * Packs a recurring-schedules reply into the typed record response. From a full reply, its Data is
 * converted with FromDto's minus-one shift; from a base reply, the record is taken as given. With
 * no reply, GetDefaultData supplies the record.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorRecurringSchedulesRecordResponse : GalnelorRecordBaseResponse<GalnelorRecurringSchedulesRecordData>
    {
        public GalnelorRecurringSchedulesRecordResponse(
            GalnelorRecurringSchedulesRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorRecurringSchedulesRecordData.FromDto(responseDto.Data))
        {
        }

        /// <summary>
        /// No conversion happens here, so the record must already hold in-record counts.
        /// </summary>
        public GalnelorRecurringSchedulesRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorRecurringSchedulesRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorRecurringSchedulesRecordResponse() : base(GalnelorRecurringSchedulesRecordData.GetDefaultData())
        {
        }
    }
}
