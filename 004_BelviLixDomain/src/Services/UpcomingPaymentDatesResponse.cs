/*
 * Carries the upcoming payment dates of a schedule, on top of BaseResponse.
 */
using System;
using System.Collections.Generic;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class UpcomingPaymentDatesResponse : BaseResponse
    {
        public IEnumerable<DateTime> UpcomingPaymentDates { get; set; }
    }
}
