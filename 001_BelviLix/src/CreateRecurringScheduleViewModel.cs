/*
 * Builds a new recurring schedule from the form state held by the shared base view model, sends it
 * to the recurring schedule service, then closes the modal if the call succeeds.
 * HandleSaveRecurringSchedule forwards to SaveNewRecurringSchedule, and IsNew is fixed at true.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Handlers;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public partial class CreateRecurringScheduleViewModel : AbstractCURecurringScheduleViewModel
    {
        public override bool IsNew
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task HandleSaveRecurringSchedule()
        {
            return SaveNewRecurringSchedule();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task SaveNewRecurringSchedule()
        {
            // Loading is cleared after Create returns and before the response is handled.
            Loading = true;

            // Frequency falls back to Day when none was chosen, and Amount is parsed from text, so
            // "12.50" becomes 12.5.
            var recurringSchedule = new RecurringSchedule()
            {
                IntervalType = _frequencyType ?? IntervalType.Day,
                UntilType = _untilType,
                EndDate = _lastBillDate,
                TotalPayments = OccurrenceCount,
                Amount = Convert.ToDouble(Amount),
            };

            var response = await recurringSheduleService.Create(CustomerID, new() { RecurringSchedule = recurringSchedule, PaymentMethodInfo = PaymentMethodInfo });

            Loading = false;

            // PopModal runs only on the success path.
            await HandleApiResponse(response.ToBaseResponse(),
                onSuccess: () =>
                {
                    return NavigationHelper.PopModal();
                }
            );
        }
    }
}
