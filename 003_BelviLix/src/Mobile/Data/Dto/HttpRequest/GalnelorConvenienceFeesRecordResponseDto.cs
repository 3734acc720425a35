/*
 * Record response whose Data holds convenience-fee settings, beside the revision and result
 * fields.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorConvenienceFeesRecordResponseDto: GalnelorRecordBaseResponseDto
    {
        public GalnelorConvenienceFeesRecordDataDto Data { get; set; }
    }
}
