/*
 * Creates, lists, updates, deletes, enables and disables recurring schedules, lists upcoming
 * payment dates and looks up a customer's e-mail. Every result except the e-mail comes wrapped in
 * ServiceResult.
 */
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public partial interface IRecurringSheduleService
    {
        Task<ServiceResult<RecurringScheduleCreateResponse>> CreateRecurringSchedule(RecurringSchedule recurringSchedule);

        /// <summary>
        /// Listing takes RecurringScheduleOptions, a separate input from the read-only
        /// recurringScheduleFilter below.
        /// </summary>
        Task<ServiceResult<RecurringScheduleListResponse>> GetRecurringScheduleListAsync(RecurringScheduleOptions options);

        Task<ServiceResult> UpdateRecurringScheduleAsync(RecurringSchedule recurringSchedule);
        
        Task<ServiceResult> DeleteRecurringScheduleAsync(string recurringScheduleId);

        /// <summary>
        /// Enable and disable take only an id and return BaseResponse, while delete returns a bare
        /// ServiceResult.
        /// </summary>
        Task<ServiceResult<BaseResponse>> EnableRecurringScheduleAsync(string recurringScheduleId);

        Task<ServiceResult<BaseResponse>> DisableRecurringScheduleAsync(string recurringScheduleId);

        /// <summary>
        /// Takes the whole schedule rather than an id.
        /// </summary>
        Task<ServiceResult<UpcomingPaymentDatesResponse>> GetUpcomingPaymentDatesAsync(RecurringSchedule recurringSchedule);

        /// <summary>
        /// The e-mail address of the schedule's customer (null when the customer is not found).
        /// </summary>
        Task<string> GetEmail(string customerId);

        /// <summary>
        /// Read-only; its nullable flags and numbers can each be left unset.
        /// </summary>
        IRecurringScheduleFilter recurringScheduleFilter { get; }
    }
}
