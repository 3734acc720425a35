/*
 * Wraps a user-settings reply as a typed record response. It converts a full reply's Data with
 * FromDto, accepts a base reply with a prepared record, or starts from GetDefaultData when there
 * is no reply.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorUserSettingsRecordResponse : GalnelorRecordBaseResponse<GalnelorUserSettingRecordData>
    {
        /// <summary>
        /// The revision kept is NewRevision when it has a value, otherwise Revision.
        /// </summary>
        public GalnelorUserSettingsRecordResponse(GalnelorUserSettingsRecordResponseDto responseDto) : base(
            responseDto.Result, 
            responseDto.RefNum, 
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorUserSettingRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorUserSettingsRecordResponse(GalnelorRecordBaseResponseDto responseDto, GalnelorUserSettingRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorUserSettingsRecordResponse() : base(GalnelorUserSettingRecordData.GetDefaultData())
        {
        }
    }
}
