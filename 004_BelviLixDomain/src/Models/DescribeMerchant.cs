/*
 * Holds a merchant's revision number, scheduled report settings and max-retries notification
 * settings, and converts them into a merchant update request DTO.
 */
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Models
{
    public class DescribeMerchant : BaseResponse
    {
        public int Revision { get; set; }

        public ScheduleReportSetting ScheduleReportSettings { get; set; }

        public MaxRetriesReachedNotification MaxRetriesReachedNotification { get; set; }

        /// <summary>
        /// Both settings objects are created here, so a new instance has them present before any
        /// values are loaded.
        /// </summary>
        public DescribeMerchant()
        {
            this.ScheduleReportSettings = new ScheduleReportSetting();
            this.MaxRetriesReachedNotification = new MaxRetriesReachedNotification();
        }

        /// <summary>
        /// Copies the revision and converts each settings object with its own ToDto; no other
        /// BaseResponse members are carried over.
        /// </summary>
        public static MerchantUpdateRequestDto ToDto(DescribeMerchant merchant)
        {
            var result = new MerchantUpdateRequestDto();
            result.Revision = merchant.Revision;
            result.ScheduleReportSettings = ScheduleReportSetting.ToDto(merchant.ScheduleReportSettings);
            result.MaxRetriesReachedNotification = MaxRetriesReachedNotification.ToDto(merchant.MaxRetriesReachedNotification);
            return result;
        }
    }
}
