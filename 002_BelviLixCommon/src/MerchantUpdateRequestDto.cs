/*
 * Extends the base merchant request with a revision number, report schedule settings and a
 * max-retries notification block.
 */
namespace BelviLix.Common
{
    public class MerchantUpdateRequestDto : BaseMerchantRequestDto
    {
        public int Revision { get; set; }
        public ScheduleReportSettingDto ScheduleReportSettings { get; set; }
        public MaxRetriesReachedNotificationDto MaxRetriesReachedNotification { get; set; }
    }
}
