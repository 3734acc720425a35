/*
 * Turns an MFA-settings server reply into a typed record response in one of three ways: by
 * converting the reply's Data, by pairing a base reply with a ready record, or, with no reply, by
 * using the data type's GetDefaultData.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorMFASettingsRecordResponse : GalnelorRecordBaseResponse<GalnelorMFASettingsRecordData>
    {
        /// <summary>
        /// The revision recorded prefers NewRevision and falls back to Revision when NewRevision
        /// has no value.
        /// </summary>
        public GalnelorMFASettingsRecordResponse(
            GalnelorMFASettingsRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorMFASettingsRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorMFASettingsRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorMFASettingsRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorMFASettingsRecordResponse() : base(GalnelorMFASettingsRecordData.GetDefaultData())
        {
        }
    }
}
