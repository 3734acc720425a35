/*
 * Merchant update request. It inherits the software name and version, and adds a revision plus the
 * report and max-retries notification settings.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class MerchantUpdateRequestDto : BaseMerchantRequestDto
    {
        public int Revision { get; set; }

        public ScheduleReportSettingDto ScheduleReportSettings { get; set; }
        public MaxRetriesReachedNotificationDto MaxRetriesReachedNotification { get; set; }
    }
}
