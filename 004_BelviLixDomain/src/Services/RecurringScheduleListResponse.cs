/*
 * Carries one page of recurring schedules and the token for fetching the next page.
 */
using System.Collections.Generic;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class RecurringScheduleListResponse : BaseResponse
    {
        public string NextToken { get; set; }
        /// <summary>
        /// Derived only from the token: null or "" means this page is the last.
        /// </summary>
        public bool HasMore { get => !string.IsNullOrEmpty(NextToken); }
        public IEnumerable<RecurringSchedule> Schedules { get; set; }
    }
}
