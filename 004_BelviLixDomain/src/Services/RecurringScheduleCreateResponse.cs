/*
 * Carries the identifiers that a successful recurring schedule creation returns, on top of
 * BaseResponse.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class RecurringScheduleCreateResponse : BaseResponse
    {
        public string ScheduleId { get; set; }
        public string CustomerId { get; set; }
        public string PaymentMethodeId { get; set; }
    }
}
