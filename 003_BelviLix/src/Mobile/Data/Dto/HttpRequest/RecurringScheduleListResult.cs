/*
 * Response holding recurring schedules plus a NextToken string, on top of BaseResponse.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto.HttpRequest {
    public class RecurringScheduleListResult : BaseResponse {
        public string NextToken { get; set; }
        public IEnumerable<RecurringScheduleDto> Schedules { get; set; }
    }
}
