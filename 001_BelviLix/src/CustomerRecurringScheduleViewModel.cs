/*
 * Drives a customer's list of recurring schedules. It loads the customer's default payment method
 * and then the schedules, wraps each schedule in a bindable item, and lets the user add, save,
 * deactivate, preview or delete schedules. Loading runs only when the parent customer-details view
 * model sets its flag. The payment method must be cached first, because adding a schedule checks
 * that cached default. Item actions work on whichever schedule has its popup open, and the busy
 * flags and collection changes re-raise the derived visibility properties the view binds to.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix {

    public class CustomerRecurringScheduleViewModel : BaseViewModel {

        private readonly IRecurringSheduleService recurringSheduleService;
        private readonly CustomerDetailsViewModel customerDetailsViewModel;
        /// <summary>
        /// Cached by LoadCustomerDefaultPaymentMethod and read by
        /// IsCustomerHasValidDefaultPaymentMethod; null means no usable default was found or the
        /// lookup failed.
        /// </summary>
        private PaymentMethod customerDefaultPaymentMethod;
        /// <summary>
        /// Handed to each bindable schedule when it is built, so SetShowPopupDelegate must run
        /// before schedules load; items built earlier are not given a later value by this class.
        /// </summary>
        private ShowPopupDelegate<BindableCustomerRecurringSchedule> showPopupDelegate;
        private ShowTooltipDelegate<BindableCustomerRecurringSchedule> showTooltipMessageDelegate;
        /// <summary>
        /// Schedule to open after the first load instead of the newest one; it is cleared once
        /// used, so later reloads open the first schedule again.
        /// </summary>
        private string expandedScheduleId;

        public CustomerRecurringScheduleViewModel(IRecurringSheduleService recurringSheduleService, CustomerDetailsViewModel customerDetailsViewModel, string expandedScheduleId = null)
        {
            this.recurringSheduleService = recurringSheduleService;
            this.customerDetailsViewModel = customerDetailsViewModel;
            this.expandedScheduleId = expandedScheduleId;
            // Starting in the loading state keeps HasSchedules true and the save button hidden
            // until the first load finishes.
            IsLoading = true;
            Schedules = new ObservableCollectionFast<BindableCustomerRecurringSchedule>();
            AddNewScheduleCommand = new Command(()=> HandleAddNewScheduleCommand());
            SaveSchedulesCommand = new Command( async()=> await HandleSaveSchedules());
            DeactivateScheduleCommand = new Command(() => HandleDeactivateSchedule());
            PreviewScheduleCommand = new Command(()=> HandlePreviewSchedule());
            DeleteScheduleCommand = new Command(() => HandleDeleteSchedule());
            CloseTooltipMessageFrameCommand = new Command(() => HandleCloseTooltipMessageFrame());
            // Any add, insert, remove or clear re-raises the properties that depend on the
            // collection's contents.
            Schedules.CollectionChanged += Schedules_CollectionChanged;
        }

        public ObservableCollectionFast<BindableCustomerRecurringSchedule> Schedules { get => _schedules; set => SetProperty(ref _schedules, value); }
        /// <summary>
        /// True while loading, so the view's empty state shows only after a load that returned no
        /// schedules.
        /// </summary>
        public bool HasSchedules { get => IsLoading || (Schedules != null && Schedules.Any()); }
        public bool IsLoading { get => _isLoading;
            set
            {
                // The save button visibility and HasSchedules both read IsLoading, so they are
                // re-raised with it.
                SetProperty(ref _isLoading, value);
                RaisePropertyChanged(nameof(IsSaveChangesButtonVisible));
                RaisePropertyChanged(nameof(HasSchedules));
            }
        }
        /// <summary>
        /// Computed from the items and re-raised only on collection changes or when
        /// SetOnScheduleIsPopupOpen runs.
        /// </summary>
        public bool IsPopupVisible => Schedules?.Any(e => e.IsPopupOpen) ?? false;

        public bool IsSaveChangesButtonVisible => !IsLoading && Schedules != null && Schedules.Any();

        public bool Saving { get => _saving; set => SetProperty(ref _saving, value); }
        public bool IsDeactivateVisible { get => _isDeactivateVisible; set => SetProperty(ref _isDeactivateVisible, value); }
        public bool IsPreviewVisible { get => _isPreviewVisible; set => SetProperty(ref _isPreviewVisible, value); }
        public string DeactivateText { get => _deactivateText; set => SetProperty(ref _deactivateText, value); }
        public bool IsTooltipMessageFrameVisible { get => _isTooltipMessageFrameVisible; set => SetProperty(ref _isTooltipMessageFrameVisible, value); }
        public string TooltipMessageText { get => _tooltipMessageText; set => SetProperty(ref _tooltipMessageText, value); }
      

        public Command AddNewScheduleCommand { get; }
        public Command DeleteScheduleCommand { get; }
        public Command SaveSchedulesCommand { get; }
        public Command DeactivateScheduleCommand { get; }
        public Command PreviewScheduleCommand { get; }
        public Command CloseTooltipMessageFrameCommand { get; }

        private void Schedules_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsPopupVisible));
            RaisePropertyChanged(nameof(IsSaveChangesButtonVisible));
            RaisePropertyChanged(nameof(HasSchedules));
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is cleared before loading, so later appearances skip the reload until the
            // parent sets it again.
            if (customerDetailsViewModel.ShouldLoadDataOnRecurringScheduleViewModel)
            {
                customerDetailsViewModel.ShouldLoadDataOnRecurringScheduleViewModel = false;
                Load();
            }
        }
       

        /// <summary>
        /// Order matters: the default payment method is cached before the schedules load, because
        /// adding a schedule validates against that cache.
        /// </summary>
        private async void Load()
        {
            await LoadCustomerDefaultPaymentMethod();
            await LoadRecurringSchedulForCustomer();
        }

        private async Task LoadCustomerDefaultPaymentMethod()
        {
            var customerId = customerDetailsViewModel?.Customer?.CustomerId;
            var defaultPAymentMethodId=customerDetailsViewModel?.Customer?.DefaultPaymentMethodId;
            // Both the customer id and the default id are needed; otherwise the cached method is
            // cleared.
            if (!string.IsNullOrEmpty(customerId) && !string.IsNullOrEmpty(defaultPAymentMethodId))
            {
                try
                {
                    // The query is already filtered by the default id, and First picks the
                    // matching entry; if none matches, First throws and the catch clears the
                    // cache.
                    var customerPaymentMethods = await LoadPaymentMethodsForCustomer(customerId, defaultPAymentMethodId);
                    // When the lookup returns null or an empty list, the cached method is left as
                    // it was.
                    if (customerPaymentMethods != null && customerPaymentMethods.Any())
                    {
                        var defultPaymentMethod = customerPaymentMethods.First(e => e.PaymentMethodId == defaultPAymentMethodId);
                        if (defultPaymentMethod != null)
                        {
                            this.customerDefaultPaymentMethod = defultPaymentMethod;
                        }
                        else
                        {
                            this.customerDefaultPaymentMethod = null;
                        }
                    }
                }
                catch (Exception)
                {
                    this.customerDefaultPaymentMethod = null;
                }
            }
            else
            {
                this.customerDefaultPaymentMethod = null;
            }
        }

        private async Task LoadRecurringSchedulForCustomer()
        {
            try
            {
                IsLoading = true;
                Schedules.Clear();
                var filter = new RecurringScheduleFilter()
                {
                    CustomerId = customerDetailsViewModel.Customer.CustomerId
                };

                // The service call runs on the thread pool and asks for this customer's schedules
                // in descending order.
                var outcome = await Task.Run(async () => await recurringSheduleService.GetRecurringScheduleListAsync(new RecurringScheduleOptions(sortOrder: "Descending", filters: filter)));
                if (outcome.IsSuccess)
                {
                    InitRecurringSchedules(outcome.Data.Schedules);
                }
                else
                {
                    // Falls back to a generic text when the service gives no message.
                    var message = !string.IsNullOrEmpty(outcome.ErrorMessage?.Message)
                           ? outcome.ErrorMessage?.Message
                            : "Fetched recurring schedules with an error";
                    LogMessage(message, nameof(LoadRecurringSchedulForCustomer));
                    await customerDetailsViewModel.DisplayAlert("Recurring schedules", message, "Ok");
                }
            }
            catch (Exception e)
            {
                LogMessage("Error - " + e.GetType().FullName + ", " + e.Message + ", " + e.StackTrace, nameof(LoadRecurringSchedulForCustomer));
                await customerDetailsViewModel.DisplayAlert("Recurring schedule", "An error occurred while fetching recurring schedule.", "Ok");
            }
            // Reached after success, a reported failure or a caught exception, ending the loading
            // state in each case.
            this.IsLoading = false;
        }

        private void InitRecurringSchedules(IEnumerable<RecurringSchedule> schedules)
        {
            var bindableSchedules = new List<BindableCustomerRecurringSchedule>();
            foreach (var recurringSchedule in schedules)
            {
                // Existing schedules get a service resolved from the container, while
                // GetNewEmptyRecurringSchedule passes the injected one; the current popup and
                // tooltip delegates are captured here.
                bindableSchedules.Add(new BindableCustomerRecurringSchedule(DIContainer.Instance.Resolve<IRecurringSheduleService>(), recurringSchedule, customerDetailsViewModel.Customer, this.showPopupDelegate, this.showTooltipMessageDelegate,customerDetailsViewModel?.userSettings, customerDetailsViewModel?.recurringSettings, customerDetailsViewModel?.principal));
            }
            // Clearing again right before AddRange makes the collection hold exactly this batch.
            Schedules.Clear();
            Schedules.AddRange(bindableSchedules);
            if(Schedules!=null && Schedules.Any())
            {
                var firstBindableSchedule = Schedules.First();
                // With a requested id, only the matching schedule opens, or none if no schedule
                // has that id. For example, the third schedule's id opens the third item and
                // leaves the first closed.
                if (expandedScheduleId != null) 
                {
                    firstBindableSchedule = null;
                    firstBindableSchedule = Schedules.FirstOrDefault(e => e.recurringSchedule.ScheduleId == expandedScheduleId);
                    expandedScheduleId = null;
                }
                if(firstBindableSchedule != null)
                {
                    firstBindableSchedule.IsOpen = true;
                }
            }


        }

        public async void HandleAddNewScheduleCommand()
        {
            // Ignored while a load or save is running.
            if (IsLoading || Saving) return;
            this.IsTooltipMessageFrameVisible = false;
            // Closes every item popup before any alert or insert.
            SetOnScheduleIsPopupOpen(null);
            if (!string.IsNullOrEmpty(customerDetailsViewModel.Customer.DefaultPaymentMethodId))
            {
                // Checks the default cached by the last load, not a fresh query.
                var isCustomeHasValidDefaultPayment = await IsCustomerHasValidDefaultPaymentMethod();
                if (isCustomeHasValidDefaultPayment)
                {
                    // Inserted at index 0, so the new unsaved schedule sits above the descending
                    // list of stored ones.
                    Schedules.Insert(0, GetNewEmptyRecurringSchedule());
                    RaisePropertyChanged(nameof(HasSchedules));
                    SetOnScheduleIsPopupOpen(null);
                }
            }
            else{
                await customerDetailsViewModel.DisplayAlert("Recurring schedule", "Please add a payment method to create recurring schedule", "Cancel");
            }
        }

        private BindableCustomerRecurringSchedule GetNewEmptyRecurringSchedule()
        {
            return new BindableCustomerRecurringSchedule(recurringSheduleService, null, customerDetailsViewModel.Customer, this.showPopupDelegate,this.showTooltipMessageDelegate, customerDetailsViewModel?.userSettings, customerDetailsViewModel?.recurringSettings, customerDetailsViewModel?.principal, true);
        }

        private async Task HandleSaveSchedules()
        {
            CloseKeyboard();
            var returnValue = false;
            Saving = true;
            try
            {

                var isSchedulesValid = true;
                // The &= operator does not short-circuit, so IsScheduleValid runs on every item
                // even after one fails.
                foreach (var item in Schedules)
                {
                    isSchedulesValid &= item.IsScheduleValid();
                }
                if (isSchedulesValid)
                {
                    returnValue = true;
                    // Only active or new schedules are saved; inactive stored ones are skipped.
                    var schedulesForSave = Schedules.Where(f => (f.IsActive || f.IsNew));
                    foreach (var item in schedulesForSave)
                    {
                        // Saves run one at a time in list order, and a null result counts as
                        // success.
                        var result = await item.SaveSchedule();

                        // The first failure shows its message and stops the remaining saves;
                        // schedules saved before it are not rolled back here.
                        if (result != null && !result.IsSuccess)
                        {
                            var message = !string.IsNullOrEmpty(result.ErrorMessage.Message) ? result.ErrorMessage.Message : "An error occurred. Please contact customer support";
                            await DisplayErrorResultPopup(message);
                            returnValue = false;
                            break;
                        }
                    }
                    // The customer is reloaded after every save pass that got past validation,
                    // whether it succeeded or not; when validation fails, nothing is saved or
                    // reloaded.
                    await customerDetailsViewModel.LoadCustomer();
                }
                // True only if validation passed and no save reported failure.
                if (returnValue)
                {
                    await DisplaySuccessfullResultPopup("Recurring schedule updated");
                }

            }
            catch (Exception e)
            {
                await customerDetailsViewModel.LoadCustomer();
                await customerDetailsViewModel.DisplayAlert("Recurring schedules", "An error occurred. Please contact customer support", "Cancel");
            }
            finally
            {
                Saving = false;
            }
        }

      

        private async Task<IEnumerable<PaymentMethod>> LoadPaymentMethodsForCustomer(string customerId, string paymentMethodId = null) 
        {
            if (customerDetailsViewModel?.Customer != null)
            {
                var paymentMethodService = DIContainer.Instance.Resolve<IPaymentMethodService>();
                var filter = new PaymentMethodFilter { CustomerId = customerId, PaymentMethodId = paymentMethodId };
                var paymentMethodOption = new PaymentMethodOptions(filter, sortOrder: "Descending");
                var result = await Task.Run(async () =>
                {
                    return await paymentMethodService.GetPaymentMethodsForCustomer(paymentMethodOption);
                });

                if (result.IsSuccess)
                {
                    // Payment methods are returned only when the call succeeds and the payload's
                    // Result equals "S"; every other case yields null.
                    if (result.Data.Result == "S")
                    {
                        return result.Data.PaymentMethods;
                    }
                   
                }
               
            }
            return null;

        }

        private async Task<bool> IsCustomerHasValidDefaultPaymentMethod()
        {

            if (this.customerDefaultPaymentMethod != null)
            {
                // Only card tokens are checked for expiry; any other token type counts as valid.
                if(this.customerDefaultPaymentMethod.TokenType == TokenType.CC)
                {
                    if(!string.IsNullOrEmpty(this.customerDefaultPaymentMethod.Exp))
                    {
                        // Today is formatted as MMyy, the same form as the stored expiry, before
                        // both are compared by DateValue.
                        var now = Common.ExpirationDate.Create(DateTime.Now.ToString("MMyy"));
                        var expDate = Common.ExpirationDate.Create(this.customerDefaultPaymentMethod.Exp);
                        if(expDate.DateValue >= now.DateValue)
                        {
                            return true;
                        }
                        else
                        {
                            await customerDetailsViewModel.DisplayAlert("Recurring schedule", "Please update expired default payment method", "Cancel");
                            return false;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }
            // Reached when no default is cached or when a card has an empty expiry; both cases
            // show the generic error and return false.
            await customerDetailsViewModel.DisplayAlert("Recurring schedules", "An error occurred. Please contact customer support", "Cancel");
            return false;
        }

        public void SetShowPopupDelegate(ShowPopupDelegate<BindableCustomerRecurringSchedule> showPopupDelegate)
        {
            this.showPopupDelegate = showPopupDelegate;
        }
        public void SetShowTooltipMessageDelegate(ShowTooltipDelegate<BindableCustomerRecurringSchedule> showTooltipMessageDelegate)
        {
            this.showTooltipMessageDelegate = showTooltipMessageDelegate;
        }

        /// <summary>
        /// Closes the popup on every item except the given one; passing null closes them all.
        /// </summary>
        public void SetOnScheduleIsPopupOpen(BindableCustomerRecurringSchedule bindableSchedule)
        {
            foreach (var schedule in Schedules)
            {
                if (schedule != bindableSchedule)
                {
                    schedule.IsPopupOpen = false;
                }
            }
            this.RaisePropertyChanged(nameof(IsPopupVisible));
        }

        private async void HandleDeactivateSchedule()
        {
            try
            {
                // IsLoading also blocks AddNewSchedule and hides the save button while the status
                // changes.
                IsLoading = true;
                // Must be read before SetOnScheduleIsPopupOpen(null), which clears the IsPopupOpen
                // flag this lookup depends on.
                var schedule = GetScheduleWithOpendPopup();
                SetOnScheduleIsPopupOpen(null);
                // Unsaved schedules cannot change status, so they fall through to the error
                // branch.
                if (schedule != null && !schedule.IsNew)
                {
                    var result = await schedule.ChangeActiveStatus();
                    if(result.IsSuccess)
                    {
                        await DisplaySuccessfullResultPopup(result.Message,result.ReferenceNumber);
                    }
                    else
                    {
                        await DisplayErrorResultPopup(result.Message,result.ReferenceNumber);
                    }
                    // The list is reloaded whether the status change succeeded or not.
                    await LoadRecurringSchedulForCustomer();
                }
                else
                {
                    await DisplayErrorResultPopup("An error occurred.Please contact customer support");
                }
            }
            catch (Exception e)
            {
                LogError(e, nameof(HandleDeactivateSchedule));
                await customerDetailsViewModel?.LoadCustomer();
                await DisplayErrorResultPopup("An error occurred.Please contact customer support");
            }
            finally
            {
                IsLoading = false;
            }

        }

        private async void HandlePreviewSchedule()
        {
            var schedule = GetScheduleWithOpendPopup();
            SetOnScheduleIsPopupOpen(null);
            // Only stored schedules can be previewed; a new one shows the generic alert.
            if(schedule != null && !schedule.IsNew)
            {
                await schedule.PreviewSchedule();
            }
            else
            {
                await customerDetailsViewModel.DisplayAlert("Recurring schedule", "An error occurred.Please contact customer support", "Cancel");
            }
        }

        private async void HandleDeleteSchedule()
        {
          
            var schedule = GetScheduleWithOpendPopup();
            SetOnScheduleIsPopupOpen(null);
            if(schedule!=null)
            {
                // A new schedule exists only in this list, so it is removed locally without a
                // service call.
                if (schedule.IsNew)
                {
                    Schedules.Remove(schedule);
                    SetOnScheduleIsPopupOpen(null);
                }
                else
                {

                    // Stored schedules are deleted through a modal popup that is given
                    // HandleAfterDeletedRecurringSchedule as its callback.
                    var popupPage = new RecurringScheduleDeletePopup(RecurringScheduleDeleteViewModel.Create(schedule.recurringSchedule.ScheduleId, HandleAfterDeletedRecurringSchedule));
                    await NavPage.PushProviderModalAsync(popupPage);
                }
            }
            else
            {
                await DisplayErrorResultPopup("An error occurred.Please contact customer support");
            }

        }
        private async void HandleAfterDeletedRecurringSchedule(RecurringSchedule schedule)
        {
            await DisplaySuccessfullResultPopup("Schedule is successfully deleted");
            // Reloads the customer through the parent view model rather than reloading the
            // schedule list directly.
            await customerDetailsViewModel?.LoadCustomer();
        }

        private BindableCustomerRecurringSchedule GetScheduleWithOpendPopup()
        {
            // If several items had popups open, the first in list order is used.
            var schedule = Schedules.FirstOrDefault(e => e.IsPopupOpen);
            return schedule != null ? schedule : null;
        }

        private void HandleCloseTooltipMessageFrame()
        {
            this.IsTooltipMessageFrameVisible = false;
        }

        private ObservableCollectionFast<BindableCustomerRecurringSchedule> _schedules;
        private bool _isLoading;
        private bool _saving;
        private bool _isDeactivateVisible;
        private bool _isPreviewVisible;
        private string _deactivateText;
        private bool _isTooltipMessageFrameVisible;
        private string _tooltipMessageText;

     
    }


}
