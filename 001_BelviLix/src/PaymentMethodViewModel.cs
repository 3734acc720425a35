/*
 * Drives the payment methods tab through a collection of bindable cards, which it rebuilds from
 * the service whenever the customer details view model asks for a load. Each card receives two
 * callbacks, for set-as-default and show-popup, so the cards share one default mark and one open
 * popup. The open popup also chooses which card Delete acts on. Add, save and delete edit that
 * collection. Save and delete end by reloading the customer through the details view model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A customer's payment methods tab: lists the stored cards, adds a card, saves edits (name,
    /// expiry, address, default) and removes one; removing the only one warns first, as its
    /// schedules go with it.
    /// </summary>
    public class PaymentMethodViewModel : BaseViewModel
    {
        readonly IPaymentMethodService paymentMethodService;
        readonly ITransactionService transactionService;
        readonly IPrincipalService principalService;
        readonly CustomerDetailsViewModel customerDetailsViewModel;
        /// <summary>
        /// Together with _saving, this blocks adding a card while a load or save is running.
        /// </summary>
        bool _isLoading;
        bool _saving;

        public PaymentMethodViewModel(IPaymentMethodService paymentMethodService, ITransactionService transactionService, IPrincipalService principalService,
            CustomerDetailsViewModel customerDetailsViewModel, GalnelorRecurringSchedulesRecordData recurringSettings)
        {
            this.paymentMethodService = paymentMethodService;
            this.transactionService = transactionService;
            this.principalService = principalService;
            this.customerDetailsViewModel = customerDetailsViewModel;
            PaymentMethods = new ObservableCollectionFast<IBindablePaymentMethod>();
            AddCardCommand = new Command(HandleAddCard);
            SaveCommand = new Command(async () => await HandleSave());
            DeleteCommand = new Command(async () => await HandleDelete());
        }

        public ObservableCollectionFast<IBindablePaymentMethod> PaymentMethods { get; }

        public bool IsLoading { get => _isLoading; set => SetProperty(ref _isLoading, value); }

        public bool Saving { get => _saving; set => SetProperty(ref _saving, value); }

        /// <summary>
        /// This is computed, so bound views learn of changes only when HandleShowPopup raises the
        /// notice for it.
        /// </summary>
        public bool IsPopupVisible => PaymentMethods.Any(e => e.IsPopupOpen);

        public Command AddCardCommand { get; }

        public Command SaveCommand { get; }

        public Command DeleteCommand { get; }

        Customer Customer => customerDetailsViewModel.Customer;

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is cleared before loading so that later appearances do not reload; Load
            // runs unawaited, and it catches and logs its own exceptions.
            if (customerDetailsViewModel.ShouldLoadDataOnPaymentMethodViewModel)
            {
                customerDetailsViewModel.ShouldLoadDataOnPaymentMethodViewModel = false;
                _ = Load();
            }
        }

        public async Task Load()
        {
            try
            {
                IsLoading = true;
                // The list is emptied at once so stale cards are not shown while the request runs.
                PaymentMethods.Clear();
                var options = new PaymentMethodOptions(new PaymentMethodFilter { CustomerId = Customer.CustomerId });
                // The service call runs on a thread-pool thread; its result is awaited here.
                var result = await Task.Run(async () => await paymentMethodService.GetPaymentMethodsForCustomer(options));
                if (result.IsSuccess)
                {
                    // A null list counts as empty. Only CC tokens are kept, and each one is
                    // wrapped as a stored card, not a new one.
                    PaymentMethods.ReplaceWith((result.Data.PaymentMethods ?? Enumerable.Empty<PaymentMethod>())
                        .Where(e => e.TokenType == TokenType.CC)
                        .Select(e => (IBindablePaymentMethod)CreateCard(e, false)).ToList());
                    // Only the card whose id equals the customer's default id is marked. If no id
                    // matches, no card is marked.
                    foreach (var card in PaymentMethods)
                        card.SetAsDefault = card.originPaymentMethod.PaymentMethodId == Customer.DefaultPaymentMethodId;
                }
                else
                {
                    await customerDetailsViewModel.DisplayAlert("Payment methods", result.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged, with no alert; finally still clears IsLoading.
                LogError(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// The two handlers passed here let each card report back, so default and popup state stay
        /// consistent across the list.
        /// </summary>
        BindableCardPaymentMethod CreateCard(PaymentMethod paymentMethod, bool isNew)
            => new BindableCardPaymentMethod(paymentMethodService, transactionService, principalService, Customer, paymentMethod,
                HandleSetAsDefault, HandleShowPopup, isNew);

        void HandleAddCard()
        {
            if (IsLoading || Saving) return;
            // Every popup is closed, and the new card goes on top at index 0.
            HandleShowPopup(null);
            PaymentMethods.Insert(0, CreateCard(null, true));
        }

        void HandleSetAsDefault(IBindablePaymentMethod paymentMethod)
        {
            // At most one card ends up marked; a card that is not in the list clears all the
            // marks.
            foreach (var item in PaymentMethods)
                item.SetAsDefault = item == paymentMethod;
        }

        /// <summary>
        /// One popup at a time: opening one closes the others; null closes all.
        /// </summary>
        void HandleShowPopup(IBindablePaymentMethod paymentMethod)
        {
            // With cards A, B and C and A passed in, B and C close and A keeps its state. With
            // null, all three close.
            foreach (var item in PaymentMethods)
                if (item != paymentMethod)
                    item.IsPopupOpen = false;
            RaisePropertyChanged(nameof(IsPopupVisible));
        }

        /// <summary>
        /// Every card is checked first; then they are saved one by one, stopping at the first error,
        /// and the customer is loaded again.
        /// </summary>
        async Task HandleSave()
        {
            // If any card is invalid, nothing is saved and Saving stays false.
            if (!PaymentMethods.All(e => e.IsPaymentMethodValid())) return;
            try
            {
                Saving = true;
                // The loop walks a copy, because changing PaymentMethods during an await would
                // break enumerating it directly.
                foreach (var item in PaymentMethods.ToList())
                    await item.SavePaymentMethod();
                // This shows only when every save returned without throwing.
                await DisplaySuccessfullResultPopup("Payment methods updated");
            }
            catch (PaymentMethodException e)
            {
                // Cards saved before the failing one stay saved; the service's error text is shown
                // when there is one.
                await DisplayErrorResultPopup(e.CreatePaymentMethodResponse?.Error ?? "An error occurred. Please contact customer support");
            }
            catch (Exception e)
            {
                LogError(e);
            }
            finally
            {
                Saving = false;
                // This runs after success and after failure alike, so the tab always shows the
                // customer as stored.
                await customerDetailsViewModel.LoadCustomer();
            }
        }

        async Task HandleDelete()
        {
            // Delete acts on the card whose popup is open, and all popups close first.
            var item = PaymentMethods.FirstOrDefault(e => e.IsPopupOpen);
            HandleShowPopup(null);
            if (item == null) return;
            // A new card is not stored yet, so it is only dropped from the list.
            if (item.IsNew)
            {
                PaymentMethods.Remove(item);
                return;
            }

            // Only stored cards count. With one stored card and one new card the count is 1, so
            // the warning popup takes over, and its callback reloads the customer.
            if (PaymentMethods.Count(e => !e.IsNew) == 1)
            {
                var vm = new RemoveOnlyPaymentMethodViewModel(DIContainer.Instance.Resolve<IRecurringSheduleService>(), paymentMethodService,
                    Customer, item, async () => await customerDetailsViewModel.LoadCustomer());
                await NavPage.PushProviderModalAsync(new RemoveOnlyPaymentMethodPopup(vm));
                return;
            }

            // With two or more stored cards, the card is deleted straight away and the customer is
            // reloaded.
            await item.DeletePaymentMethod();
            await customerDetailsViewModel.LoadCustomer();
        }
    }
}
