/*
 * Record response carrying payment site settings in Data, beside the base revision fields.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorPaymentSiteSettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorPaymentSiteSettingsRecordDataDto Data { get; set; }
    }
}
