using System;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public partial interface IRecurringSheduleService
    {
        /// <summary>
        /// Whether the merchant has recurring schedules: the recurring API answers its list.
        /// </summary>
        async Task<bool> IsEnabled() => (await GetRecurringScheduleListAsync(new RecurringScheduleOptions(pageSize: 1))).IsSuccess;

        /// <summary>
        /// Creates the request's schedule for the customer.
        /// </summary>
        Task<ServiceResult<RecurringScheduleCreateResponse>> Create(string customerId, RecurringScheduleRequest request)
        {
            request.RecurringSchedule.CustomerId = customerId;
            return CreateRecurringSchedule(request.RecurringSchedule);
        }

        /// <summary>
        /// The customer's schedule with that id.
        /// </summary>
        async Task<ServiceResult<RecurringSchedule>> Get(string customerId, string scheduleId)
        {
            var list = await GetRecurringScheduleListAsync(new RecurringScheduleOptions(filters: new RecurringScheduleFilter { CustomerId = customerId, ScheduleId = scheduleId }));
            if (!list.IsSuccess)
                return ServiceResult<RecurringSchedule>.Failure(list.ErrorMessage);

            var schedule = list.Data.Schedules?.FirstOrDefault(s => s.ScheduleId == scheduleId);
            return schedule != null ? ServiceResult<RecurringSchedule>.Success(schedule) : ServiceResult<RecurringSchedule>.Failure(ServiceError.FromMessage("The schedule was not found"));
        }

        /// <summary>
        /// Saves the request's edited fields (interval, end, number of payments, amount) onto the
        /// stored schedule; the function given back reads the schedule again.
        /// </summary>
        async Task<(ServiceResult, Func<Task<RecurringScheduleFetchResult>>)> Edit(string customerId, RecurringScheduleRequest request)
        {
            var edited = request.RecurringSchedule;
            var stored = await Get(customerId, edited.ScheduleId);
            ServiceResult updated = stored;
            if (stored.IsSuccess)
            {
                var schedule = stored.Data;
                schedule.IntervalType = edited.IntervalType;
                schedule.EndDate = edited.EndDate;
                schedule.TotalPayments = edited.TotalPayments;
                schedule.Amount = edited.Amount;
                schedule.Revision = edited.Revision;
                updated = await UpdateRecurringScheduleAsync(schedule);
            }

            return (updated, async () =>
            {
                var fetched = await Get(customerId, edited.ScheduleId);
                if (!fetched.IsSuccess)
                    return new RecurringScheduleFetchResult(null, fetched.Exception ?? new Exception(fetched.ErrorMessage?.Message));
                return fetched.Data.Revision < edited.Revision
                    ? new RecurringScheduleFetchResult(null, new InvalidServiceResponseRevision())
                    : new RecurringScheduleFetchResult(fetched.Data, null);
            });
        }
    }

    /// <summary>
    /// A schedule to create or edit, with the payment method it is charged to.
    /// </summary>
    public class RecurringScheduleRequest
    {
        public RecurringSchedule RecurringSchedule { get; set; }

        public PaymentMethodInfo PaymentMethodInfo { get; set; }
    }

    /// <summary>
    /// A schedule read again, or why it could not be.
    /// </summary>
    public class RecurringScheduleFetchResult
    {
        readonly RecurringSchedule schedule;
        readonly Exception error;

        public RecurringScheduleFetchResult(RecurringSchedule schedule, Exception error)
        {
            this.schedule = schedule;
            this.error = error;
        }

        public Task Match(Func<RecurringSchedule, Task> onSchedule, Func<Exception, Task> onError) => error == null ? onSchedule(schedule) : onError(error);
    }

    /// <summary>
    /// The server holds the schedule at an older revision than the one edited.
    /// </summary>
    public class InvalidServiceResponseRevision : Exception
    {
    }

    public static class ServiceResultExtensions
    {
        public static ServiceResult ToBaseResponse(this ServiceResult result) => result;
    }
}
