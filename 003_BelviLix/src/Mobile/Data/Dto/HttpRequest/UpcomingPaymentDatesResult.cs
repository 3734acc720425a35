/*
 * Request and response shapes for a recurring schedule's upcoming payment dates; the dates come
 * back as unparsed strings.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class UpcomingPaymentDatesResult : BaseResponse
    {
        public IEnumerable<string> UpcomingPaymentDates { get; set; }
    }

    public class RecurringScheduleUpcomingPaymentDateDto
    {
        /// <summary>
        /// Expression-bodied, so these read ApplicationSettings on every access, rather than being
        /// captured at construction as in PaymentMethodDto.
        /// </summary>
        public string SoftwareName => BelviLix.Data.ApplicationSettings.SoftwareName;
        public string SoftwareVersion => BelviLix.Data.ApplicationSettings.SoftwareVersion;
        public string CalendarCulture { get; set; }
        public string ScheduleId { get; set; }
        public int NumberOfPayments { get; set; }
    }
}
