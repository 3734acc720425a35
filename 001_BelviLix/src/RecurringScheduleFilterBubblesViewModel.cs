/*
 * Turns the active filter bubbles of the recurring-schedule list into the service's filter object.
 * ProduceFilter walks Bubbles once, converts each bubble's Value according to its filter type and
 * writes it into the filter taken from the injected service. That filter is fetched only when the
 * first bubble writes to it. BubbleTextFromFilterType gives the caption for a bubble of a given
 * type.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Linq;

namespace BelviLix
{
    public class RecurringScheduleFilterBubblesViewModel : BaseFilterBubblesViewModel<RecurringScheduleFilterType>
    {
        private IRecurringSheduleService recurringScheduleService;
        public RecurringScheduleFilterBubblesViewModel(IRecurringSheduleService recurringScheduleService)
        {
            this.recurringScheduleService = recurringScheduleService;
        }

        /// <summary>
        /// Two captions differ from the row labels in RecurringScheduleBindableFilter: ScheduleName
        /// and StartDate appear here without spaces. Unknown types hit the guard and fall back to
        /// null.
        /// </summary>
        public string BubbleTextFromFilterType(RecurringScheduleFilterType filterType)
        {
            switch (filterType)
            {
                case RecurringScheduleFilterType.Active:
                    return "Active";
                case RecurringScheduleFilterType.Amount:
                    return "Amount";
                case RecurringScheduleFilterType.Company:
                    return "Company";
                case RecurringScheduleFilterType.Customer:
                    return "Customer";
                case RecurringScheduleFilterType.Frequency:
                    return "Frequency";
                case RecurringScheduleFilterType.ScheduleName:
                    return "ScheduleName";
                case RecurringScheduleFilterType.StartDate:
                    return "StartDate";
                default:
                    Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Filter type not supported");
                    return null;
            }
        }

        public IRecurringScheduleFilter ProduceFilter()
        {
            // Lazy defers reading the service's filter until a bubble actually sets a field. With
            // no bubbles, or none that reach an assignment, the method returns null instead of a
            // filter.
            Lazy<IRecurringScheduleFilter> recurringScheduleServiceFilter = new Lazy<IRecurringScheduleFilter>(() => recurringScheduleService.recurringScheduleFilter);
            // A later bubble of the same type overwrites what an earlier one wrote; this method
            // does not reset fields that no bubble sets.
            foreach (var item in Bubbles)
            {
                switch (item.FilterType)
                {
                    case RecurringScheduleFilterType.Active:
                        {
                            if (item.Value is System.Collections.Generic.IEnumerable<RecurringScheduleActiveType> act)
                            {
                                // Only the first selected state is used. An empty sequence makes
                                // First throw InvalidOperationException, and a value other than
                                // Active or Inactive leaves Active untouched.
                                RecurringScheduleActiveType value = act.ToList().First();
                                switch (value)
                                {
                                    case RecurringScheduleActiveType.Inactive:
                                        recurringScheduleServiceFilter.Value.Active = false;
                                        break;
                                    case RecurringScheduleActiveType.Active:
                                        recurringScheduleServiceFilter.Value.Active = true;
                                        break;
                                }
                            }
                            else
                            {
                                Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Recurring schedule active type not supported");
                            }
                        }
                        break;
                    case RecurringScheduleFilterType.Amount:
                        recurringScheduleServiceFilter.Value.Amount = Convert.ToDouble(item.Value);
                        break;
                    case RecurringScheduleFilterType.Company:
                        // Text values are trimmed before being sent, matching the trimmed
                        // DisplayValue; the Value must not be null here.
                        recurringScheduleServiceFilter.Value.BillCompany = item.Value.ToString().Trim();
                        break;
                    case RecurringScheduleFilterType.Customer:
                        recurringScheduleServiceFilter.Value.BillName = item.Value.ToString().Trim();
                        break;
                    case RecurringScheduleFilterType.Frequency:
                        {
                            if (item.Value is Frequency f)
                            {
                                // IntervalType None maps to null and other types map to their enum
                                // name. IntervalCount is written only when a count exists;
                                // otherwise it keeps its previous value.
                                recurringScheduleServiceFilter.Value.IntervalType = f.InvarinatType == IntervalType.None ? null : f.InvarinatType.ToString();
                                if (f.InvariantCount != null)
                                {
                                    recurringScheduleServiceFilter.Value.IntervalCount = f.InvariantCount.Value;
                                }
                            }
                            else
                            {
                                Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Frequency filter is invalid");
                            }
                        }
                        break;
                    case RecurringScheduleFilterType.ScheduleName:
                        recurringScheduleServiceFilter.Value.ScheduleName = item.Value.ToString().Trim();
                        break;
                    case RecurringScheduleFilterType.StartDate:
                        {
                            if (item.Value != null && item.Value is StartDateFilter startDateFilter)
                            {
                                // The service receives the date as yyyy-MM-dd, unlike the
                                // MM/dd/yyyy used on screen, again converted with the filter's
                                // calendar type.
                                recurringScheduleServiceFilter.Value.StartDate = startDateFilter.StartDate.DateToString("yyyy-MM-dd", startDateFilter.CalendarType);
                            }
                            else
                            {
                                Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Start date is invalid");
                            }
                        }
                        break;
                    default:
                        Data.Guard.ThrowInNonRelease<NotImplementedException>(true, "Filter type not supported");
                        break;
                }

            }
            return recurringScheduleServiceFilter.IsValueCreated ? recurringScheduleServiceFilter.Value : null;
        }
    }
}
