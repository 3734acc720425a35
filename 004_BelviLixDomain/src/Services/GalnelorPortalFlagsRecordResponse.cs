/*
 * Creates the typed portal-flags response in one of three ways: from a full reply via FromDto,
 * from a base reply with a caller-built record, or as a default with all flags off.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorPortalFlagsRecordResponse : GalnelorRecordBaseResponse<GalnelorPortalFlagsRecordData>
    {
        /// <summary>
        /// In both reply-based constructors, the revision given to the base is NewRevision when set
        /// and Revision otherwise.
        /// </summary>
        public GalnelorPortalFlagsRecordResponse(
            GalnelorPortalFlagsRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorPortalFlagsRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorPortalFlagsRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorPortalFlagsRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorPortalFlagsRecordResponse() : base(GalnelorPortalFlagsRecordData.GetDefaultData())
        {
        }
    }
}
