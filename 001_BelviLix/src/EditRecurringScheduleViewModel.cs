/*
 * Loads an existing recurring schedule into the shared form fields when the page appears, and
 * saves edits back using the schedule id and revision that were loaded. After a successful edit it
 * fetches the schedule again and refills the fields. If that fetch reports a revision mismatch, it
 * reopens the schedule view for the stored customer, id and revision. ExistingRecurringSchedule
 * must be set by PopulateView before any save.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Handlers;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile;
using BelviLix.Mobile.EventArguments;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public partial class EditRecurringScheduleViewModel : AbstractCURecurringScheduleViewModel
    {
        /// <summary>
        /// Set by PopulateView and replaced after each successful save; edits take their ScheduleId
        /// and Revision from it.
        /// </summary>
        private RecurringSchedule ExistingRecurringSchedule;

        public override bool IsNew
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Task HandleSaveRecurringSchedule()
        {
            return SaveUpdateRecurringSchedule();
        }

        /// <summary>
        /// Passing false skips the whole post-save refill and navigation; the only caller here uses
        /// the default of true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task SaveUpdateRecurringSchedule(bool reloadPaymentMethodOnInvalidRevision = true)
        {
            Loading = true;

            // Id and revision come from the loaded schedule, not from the form.
            var recurringSchedule = new RecurringSchedule()
            {
                ScheduleId = ExistingRecurringSchedule.ScheduleId,
                Revision = ExistingRecurringSchedule.Revision,
                IntervalType = _frequencyType ?? IntervalType.Day,
                UntilType = _untilType,
                EndDate = _lastBillDate,
                TotalPayments = OccurrenceCount,
                Amount = Convert.ToDouble(Amount),
            };

            // Edit returns the edit response plus a function that fetches the schedule. That fetch
            // is awaited here, before Loading clears, whether or not the edit succeeded.
            var (editResponse, fetchSchedule) = await recurringSheduleService.Edit(CustomerID, new() { RecurringSchedule = recurringSchedule, PaymentMethodInfo = PaymentMethodInfo });

            var schedule = await fetchSchedule();

            Loading = false;

            await HandleApiResponse(editResponse.ToBaseResponse(),
                onSuccess: async () =>
                {
                    // Waits for the toast duration before refilling the fields or navigating away.
                    await Task.Delay(ToastTimeMilliSeconds);

                    if (reloadPaymentMethodOnInvalidRevision)
                        await schedule.Match(
                            data =>
                            {
                                ExistingRecurringSchedule = data;
                                FillFields();
                                return Task.CompletedTask;
                            },
                            async e =>
                            {
                                // Only a revision mismatch leads to navigation; any other fetch
                                // error is ignored here.
                                if (e is InvalidServiceResponseRevision)
                                {
                                    var navigationParameters = new Dictionary<string, object>
                                    {
                                        { Constants.RECURRING_SCHEDULE_CUST_NUM_KEY, CustomerID },
                                        { Constants.RECURRING_SCHEDULE_NUM_KEY, ExistingRecurringSchedule.ScheduleId },
                                        { Constants.TRANSACTION_REVISION_KEY, ExistingRecurringSchedule.Revision },
                                    };

                                    // The parameters carry the old revision, taken from
                                    // ExistingRecurringSchedule as it was before this save.
                                    await NavigationHelper.GoToTopModal(ViewName.RecurringScheduleView, navigationParameters);
                                }
                            }
                        );
                }
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task PopulateView()
        {
            var recurringScheduleResponse = await recurringSheduleService.Get(CustomerID, NavigationParameters.RecurringScheduleNum);

            await HandleApiResponse(recurringScheduleResponse,
                onSuccess: async (_recurringSchedule) =>
                {
                    // The response's id and revision are overwritten with the values passed in by
                    // navigation.
                    _recurringSchedule.ScheduleId = NavigationParameters.RecurringScheduleNum;
                    _recurringSchedule.Revision = NavigationParameters.Revision;
                    ExistingRecurringSchedule = _recurringSchedule;
                    // The fields are filled before base.PopulateView runs.
                    FillFields();
                    await base.PopulateView();
                }
            );

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFields()
        {
            // "f2" keeps two decimals, so 12.5 becomes "12.50". The rest are written straight to
            // backing fields, not through properties.
            Amount = ExistingRecurringSchedule.Amount.ToString("f2");
            IsPaymentMethodFRONTSuccessfullyLoaded = true;
            _paymentMethodInfo = new(ExistingRecurringSchedule.PaymentMethodProfile);
            _lastBillDate = ExistingRecurringSchedule.EndDate;
            _frequencyType = ExistingRecurringSchedule.IntervalType;
            _untilType = ExistingRecurringSchedule.UntilType;
            _occurrenceCount = ExistingRecurringSchedule.TotalPayments;
        }

        public override void OnAppearing(object? sender = null, EventArgs? args = null)
        {
            // Runs on the thread pool without being awaited, so OnAppearing returns before the
            // schedule has loaded.
            Task.Run(PopulateView);
        }

        public override void SubscribeToMessanger()
        {
            NavigationHelper.RegisterOnPopModal(OnPopModal);
        }
    }
}
