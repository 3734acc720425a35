/*
 * Two data-transfer classes: a response that extends a shared base response and adds a Data object
 * holding one boolean flag.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorRecurringReportDefaultValuesRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorRecurringReportDefaultValuesRecordDataDto Data { get; set; }
    }

    public class GalnelorRecurringReportDefaultValuesRecordDataDto
    {
        public bool Active_default { get; set; }
    }
}
