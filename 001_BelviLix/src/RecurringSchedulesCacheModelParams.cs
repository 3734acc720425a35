/*
 * Wraps RecurringScheduleOptions, fixed at construction. CacheViewModel forwards them to the
 * service and adds them to error logs when they are not null.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    public class RecurringSchedulesCacheModelParams
    {
        private RecurringScheduleOptions recurringScheduleOptions;
        public RecurringScheduleOptions RecurringScheduleOptions
        {
            get => recurringScheduleOptions;
            private set => recurringScheduleOptions = value;
        }

        public RecurringSchedulesCacheModelParams(RecurringScheduleOptions recurringScheduleOptions)
        {
            RecurringScheduleOptions = recurringScheduleOptions;
        }
    }
}
