/*
 * Summary of one recurring schedule. NextRunTime is a DateTime while EndDate stays a string, so
 * only the run time arrives parsed.
 */
using System;

namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class BasicScheduleDataDto
    {
        public bool IsActive { get; set; }
        public string ScheduleId { get; set; }
        public string ScheduleName { get; set; }
        public string IntervalType { get; set; }
        public int IntervalCount { get; set; }
        public double Amount { get; set; }
        public int PaymentsProcessed { get; set; }
        public DateTime NextRunTime { get; set; }
        public string EndDate { get; set; }
        public string CalendarCulture { get; set; }
    }
}
