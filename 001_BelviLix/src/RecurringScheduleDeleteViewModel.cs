/*
 * Backs a popup that deletes one recurring schedule by its id. A factory resolves the schedule
 * service from the container, and a lazily created command runs the delete on a background task
 * while a busy flag is raised. On success the modal is popped and the after-delete callback runs
 * with null. On a failed outcome or an exception the modal is popped and an error is shown
 * instead. The busy flag is cleared on every path.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class RecurringScheduleDeleteViewModel : PopupViewModel
    {
        private DeleteDelgate<RecurringSchedule> afterDeleteDelegate;

        private bool _deletingRecurringSchedule;
        public Command _deleteRecurringScheduleCommand;

        IRecurringSheduleService RecurringScheduleService { get; }
        string ScheduleId { get; }

        /// <summary>
        /// The constructor is private, so instances come only through this factory, which resolves
        /// the service from DIContainer.
        /// </summary>
        public static RecurringScheduleDeleteViewModel Create(string scheduleId, DeleteDelgate<RecurringSchedule> afterDeleteDelegate)
        {
            return new RecurringScheduleDeleteViewModel(DIContainer.Instance.Resolve<IRecurringSheduleService>(), scheduleId, afterDeleteDelegate);
        }

        private RecurringScheduleDeleteViewModel(
            IRecurringSheduleService _customerService,
            string scheduleId,
            DeleteDelgate<RecurringSchedule> afterDeleteDelegate
            )
        {
            ScheduleId = scheduleId;
            RecurringScheduleService = _customerService;
            this.afterDeleteDelegate = afterDeleteDelegate;
        }

        /// <summary>
        /// True while a delete is in flight; the finally block clears it even when the call throws.
        /// </summary>
        public bool DeletingRecurringSchedule
        {
            get => _deletingRecurringSchedule;
            set => SetProperty(ref _deletingRecurringSchedule, value);
        }
        /// <summary>
        /// Created on first access and then cached, so every read returns the same Command
        /// instance.
        /// </summary>
        public Command DeleteRecurringScheduleCommand =>
            _deleteRecurringScheduleCommand ?? (_deleteRecurringScheduleCommand = new Command(HandleDeleteRecurringSchedule));

        /// <summary>
        /// Runs as async void from the command, so the catch block is what keeps exceptions from
        /// escaping.
        /// </summary>
        async void HandleDeleteRecurringSchedule()
        {
            try
            {
                DeletingRecurringSchedule = true;
                var outcome = await Task.Run(async () =>
                {
                    return await RecurringScheduleService.DeleteRecurringScheduleAsync(ScheduleId);
                });
                if (outcome.IsSuccess)
                {
                    await NavPage.PopProviderModalAsync(true);
                    // The callback receives null rather than the deleted schedule, and it runs
                    // only after the modal is dismissed.
                    afterDeleteDelegate?.Invoke(null);
                }
                else
                {
                    await NavPage.PopProviderModalAsync(true);
                    // The modal is closed first, then the service's error message is shown.
                    await DisplayError(outcome.ErrorMessage.Message, "Cancel");
                }
            }
            catch (Exception)
            {
                await NavPage.PopProviderModalAsync(true);
                await DisplayError("An error occurred while deleting schedule", "Cancel");
            }
            finally
            {
                DeletingRecurringSchedule = false;
            }
        }

    }
}
