/*
 * Builds the typed dashboard-settings response from a server reply. The first constructor converts
 * the reply's own Data through FromDto, and the second accepts a base reply with a record built
 * elsewhere. The parameterless one returns GetDefaultData under the base class's default status.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorDashboardSettingsRecordResponse : GalnelorRecordBaseResponse<GalnelorDashboardSettingRecordData>
    {
        /// <summary>
        /// The revision passed on is NewRevision when it has a value, else Revision.
        /// </summary>
        public GalnelorDashboardSettingsRecordResponse(
            GalnelorDashboardSettingsRecordResponseDto responseDto) : base(
            responseDto.Result,
            responseDto.RefNum,
            responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value,
            GalnelorDashboardSettingRecordData.FromDto(responseDto.Data))
        {
        }

        public GalnelorDashboardSettingsRecordResponse(GalnelorRecordBaseResponseDto responseDto,
            GalnelorDashboardSettingRecordData data) : base(responseDto.Result, responseDto.RefNum, responseDto.Error,
            responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision.Value, data)
        {
        }

        public GalnelorDashboardSettingsRecordResponse() : base(GalnelorDashboardSettingRecordData.GetDefaultData())
        {
        }
    }
}
