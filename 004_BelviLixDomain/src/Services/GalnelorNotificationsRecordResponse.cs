/*
 * Wraps a notifications-settings reply as a typed response. The three constructors cover a full
 * reply whose Data goes through FromDto, a base reply plus a record supplied by the caller, and a
 * default response with every notification off.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorNotificationsRecordResponse : GalnelorRecordBaseResponse<GalnelorNotificationsRecordData>
    {
        /// <summary>
        /// A null Data still yields a record, with all flags false.
        /// </summary>
        public GalnelorNotificationsRecordResponse(
            GalnelorNotificationsRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorNotificationsRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorNotificationsRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorNotificationsRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorNotificationsRecordResponse() : base(GalnelorNotificationsRecordData.GetDefaultData())
        {
        }
    }
}
