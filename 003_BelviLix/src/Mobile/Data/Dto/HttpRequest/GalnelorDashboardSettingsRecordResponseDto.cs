/*
 * Record response pairing the revision and result fields with dashboard settings Data.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorDashboardSettingsRecordResponseDto: GalnelorRecordBaseResponseDto
    {
        public GalnelorDashboardSettingsRecordDataDto Data { get; set; }
    }
}
