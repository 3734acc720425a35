/*
 * Record response carrying recurring schedule settings in Data, beside the revision fields.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorRecurringSchedulesRecordResponseDto: GalnelorRecordBaseResponseDto
    {
        public GalnelorRecurringSchedulesRecordDataDto Data { get; set; }
    }
}
