/*
 * Runs a popup that deletes a customer's recurring schedules and then one of their payment
 * methods. The delete command looks up the schedules filtered by the customer's id and deletes
 * them one at a time. It deletes the payment method only if no message was set along the way.
 * Every outcome, success or failure, is written to ResultMessage, and the view can bind to its
 * non-empty state through IsResultMessageVisible. DeletingMethod stays true while this work runs,
 * and closing the popup runs the refresh callback only when a message is showing.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class RemoveOnlyPaymentMethodViewModel : BaseViewModel
    {
        private readonly IRecurringSheduleService recurringSheduleService;
        private readonly IPaymentMethodService paymentMethodService;
        private readonly Customer customer;
        private readonly IBindablePaymentMethod paymentMethod;
        /// <summary>
        /// Callback run on close once a result message exists. It may be null, because the call
        /// uses a null-conditional invoke.
        /// </summary>
        private RefreshDelegate afterDeleteMethod;

        public RemoveOnlyPaymentMethodViewModel(IRecurringSheduleService recurringSheduleService,
            IPaymentMethodService paymentMethodService,
            Customer customer,
            IBindablePaymentMethod paymentMethod,
            RefreshDelegate afterDeleteMethod)
        {
            this.recurringSheduleService = recurringSheduleService;
            this.paymentMethodService = paymentMethodService;
            this.customer = customer;
            this.paymentMethod = paymentMethod;
            this.afterDeleteMethod = afterDeleteMethod;

            ClosePopupCommand = new Command(() => HandleClosePopup());
            DeleteMethodCommand = new Command(() => HandleDeleteMethod());
        }
        private bool _deletingMethod;
        /// <summary>
        /// Set true at the start of HandleDeleteMethod and reset after the try/catch, so it drops
        /// after both normal completion and a caught exception.
        /// </summary>
        public bool DeletingMethod 
        { 
            get => _deletingMethod;
            set => SetProperty(ref _deletingMethod, value);
        }

        private string _resultMessage;
        public string ResultMessage
        {
            get => _resultMessage;
            set
            {
                SetProperty(ref _resultMessage, value);
                // IsResultMessageVisible is computed from ResultMessage and has no setter, so its
                // change must be raised here or bindings to it would not update.
                RaisePropertyChanged(nameof(IsResultMessageVisible));
            } 
        }      

        public bool IsResultMessageVisible => !string.IsNullOrEmpty(ResultMessage); 

        public Command DeleteMethodCommand { get; }

        public Command ClosePopupCommand { get; }

        private async void HandleClosePopup()
        {
            // A visible message means a delete attempt has finished, whether it succeeded or
            // failed, so the caller refreshes. Closing before any attempt skips the callback.
            if (IsResultMessageVisible)
            {
                afterDeleteMethod?.Invoke();
            }
            await NavPage.PopProviderModalAsync(true);
        }

        private async void HandleDeleteMethod()
        {
            try
            {
                DeletingMethod = true;

                var schedules = await LoadRecurringSchedules();
                // A null result means the lookup failed and ResultMessage is already set. An empty
                // list falls through to deleting the payment method.
                if (schedules != null && schedules.Any())
                {
                    foreach (var schedule in schedules)
                    {
                        var result = await recurringSheduleService.DeleteRecurringScheduleAsync(schedule.ScheduleId);
                        if (!result.IsSuccess)
                        {
                            ResultMessage = string.IsNullOrEmpty(result.ErrorMessage.Message) ?
                                "An error occurred. Please contact customer support" :
                                result.ErrorMessage.Message;
                            // Stops at the first failed schedule deletion. Schedules deleted
                            // before it stay deleted, and the set message keeps the payment method
                            // from being deleted.
                            break;
                        }
                    }
                }

                // ResultMessage is set only when the lookup or a schedule deletion fails, so a
                // visible message here means one of them failed and the payment method is left in
                // place.
                if (!IsResultMessageVisible)
                {
                    await DeleteMethod();
                }
            }
            catch (System.Exception)
            {
                // Covers exceptions from the lookup or either deletion, and overwrites any message
                // set earlier.
                ResultMessage = "An error occurred.Please contact customer support";
            }
            DeletingMethod = false;
        }

        /// <summary>
        /// Returns the schedules only when the call succeeds and Data.Result equals "S". Otherwise
        /// it stores the service's error text, or the generic text when that is empty, and returns
        /// null.
        /// </summary>
        private async Task<System.Collections.Generic.IEnumerable<RecurringSchedule>> LoadRecurringSchedules()
        {
            var filter = new RecurringScheduleFilter()
            {
                CustomerId = customer.CustomerId,
                Active = false
            };
            var options = new RecurringScheduleOptions(null, null, "Descending", filter);
            // The service call is started on the thread pool through Task.Run and then awaited, so
            // the UI thread is not blocked while it runs.
            var result = await System.Threading.Tasks.Task.Run(async () => await recurringSheduleService.GetRecurringScheduleListAsync(options));
            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return result.Data.Schedules;
                }
                else
                {
                    ResultMessage = string.IsNullOrEmpty(result.Data.Error) ?
                        "An error occurred. Please contact customer support" :
                        result.Data.Error;
                    return null;
                }
            }
            else
            {
                ResultMessage = string.IsNullOrEmpty(result.ErrorMessage.Message) ?
                    "An error occurred. Please contact customer support" :
                    result.ErrorMessage.Message;

                return null;
            }
        }

        private async Task DeleteMethod()
        {
            // Deletes by the PaymentMethodId of the wrapped originPaymentMethod. Success also sets
            // ResultMessage, so message visibility alone does not tell success from failure.
            var result = await System.Threading.Tasks.Task.Run(async () => await paymentMethodService.DeletePaymentMethod(paymentMethod.originPaymentMethod.PaymentMethodId));
            if (result.IsSuccess)
            {
                ResultMessage = "Payment method is successfully deleted";
            }
            else
            {
                ResultMessage = string.IsNullOrEmpty(result.ErrorMessage.Message) ?
                    "An error occurred. Please contact customer support" :
                    result.ErrorMessage.Message;
            }
        }
    }
}
