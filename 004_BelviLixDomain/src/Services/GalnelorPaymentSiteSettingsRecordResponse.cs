/*
 * Maps a payment-site-settings reply onto the typed record response. It works from the full reply,
 * from a base reply plus a given record, or with no reply, where both record strings stay null.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class
        GalnelorPaymentSiteSettingsRecordResponse : GalnelorRecordBaseResponse<GalnelorPaymentSiteSettingRecordData>
    {
        /// <summary>
        /// Result, RefNum and Error pass straight through; the revision is NewRevision if present,
        /// otherwise Revision.
        /// </summary>
        public GalnelorPaymentSiteSettingsRecordResponse(
            GalnelorPaymentSiteSettingsRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorPaymentSiteSettingRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorPaymentSiteSettingsRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorPaymentSiteSettingRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorPaymentSiteSettingsRecordResponse() : base(GalnelorPaymentSiteSettingRecordData.GetDefaultData())
        {
        }
    }
}
