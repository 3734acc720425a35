/*
 * Coordinates the customer details screen. It holds the customer, the shared services and four
 * lazily created section view models, and exposes nav bar actions for done, new transaction and
 * delete. On first appearance it loads the principal and settings. The left and right page
 * commands cycle CurrentSection and call the page's show delegate, debounced for 300 ms. Returning
 * from a new transaction stores a state object via OnWillBecomeVisibleAfterPop; the next
 * OnAppearing then reloads the customer, marks every section for reload and may move to another
 * section.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using AutoMapper;
using BelviLix.Domain.Models;
using Autofac.Core;
using BelviLix.Data;

namespace BelviLix
{
    public partial class CustomerDetailsViewModel : BaseViewModel
    {
        public readonly ICustomerService customerService;
        private readonly IMapper mapper;
        private readonly ISettingService settingService;
        private readonly IPrincipalService principalService;
        private readonly IPaymentMethodService paymentMethodService;
        private readonly ITransactionService transactionService;
        private readonly IRecurringSheduleService recurringSheduleService;
        private string expandedScheduleId;
        /// <summary>
        /// True until settings load successfully; OnAppearing clears it before loading and sets it
        /// again on failure.
        /// </summary>
        private bool shouldLoadSettings;
        public GalnelorRecurringSchedulesRecordData recurringSettings;
        public GalnelorUserSettingRecordData userSettings;
        public Principal principal;
        /// <summary>
        /// The customer passed in at construction, kept to detect whether LoadCustomer has replaced
        /// Customer.
        /// </summary>
        private Customer forwardedCustomer;
        private ShowDelegate showDelegate;
        /// <summary>
        /// Set after popping back from a new transaction page and consumed by the next OnAppearing.
        /// </summary>
        private StateAftreCreatedCustomerNewTransaction stateAftreCreatedCustomerNewTransaction;

		public CustomerDetailsViewModel(ICustomerService customerService, IMapper mapper, ISettingService settingService, IPrincipalService principalService, IPaymentMethodService paymentMethodService, ITransactionService transactionService, IRecurringSheduleService recurringSheduleService, Customer customer, CustomerDetailsSections initSection = CustomerDetailsSections.GeneralInformation, string expandedScheduleId = null)
        {
            this.customerService = customerService;
            this.mapper = mapper;
            this.settingService = settingService;
            this.Customer = customer;
            this.forwardedCustomer = customer;
            this.principalService = principalService;
            this.paymentMethodService = paymentMethodService;
            this.transactionService = transactionService;
            this.recurringSheduleService = recurringSheduleService;
            this.CurrentSection = initSection;
            this.expandedScheduleId = expandedScheduleId;
            this.shouldLoadSettings = true;

            // General information starts without a reload request, while the other three sections
            // start with one; CustomerChanged later sets all four.
            ShouldLoadDataOnGeneralInformationViewModel = false;
            ShouldLoadDataOnPaymentMethodViewModel = true;
            ShouldLoadDataOnTransactionHistoryViewModel = true;
            ShouldLoadDataOnRecurringScheduleViewModel = true;

            // Starts true; LoadSettings and LoadCustomer clear it in their finally blocks.
            Loading = true;
        }

        #region CommonNavBar
        public override EventHandler LeftTextClick => BackClick_Handler;
        public override Color LeftTextColor => Colors.DefaultRed;
        public override string LeftText => "Done";
        public override string RightIcon => "add_20.png";
        public override Color RightIconColor => Colors.DefaultRed;
        public override EventHandler RightIconClick => NavigateToCreateNewTransaction;
        public override string RightIcon_2 => "trash_20.png";
        public override EventHandler RightIconClick_2 => DeleteCustomer_Handler;

        #endregion

        #region left Icon events
        private void BackClick_Handler(object sender, EventArgs e)
        {
            // A reference comparison: it is true once LoadCustomer has assigned a newly mapped
            // customer, and the flag is passed on when popping.
            bool customerReloaded = forwardedCustomer != Customer;
            this.NavPage.PopProviderAsync(customerReloaded);
        }
		#endregion

		#region right Icon events
		private async void NavigateToCreateNewTransaction(object sender, EventArgs e)
        {
            // The current customer is handed to the resolved view model as a dependency injection
            // parameter.
            this.ResolveViewModel<CustomerNewTransactionViewModel>(out var vm, null, new Parameter[] { Customer.ToDIParameter() });

            var page = PageResolver.Resolve(vm);

            await NavPage.PushProviderAsync(page);
        }
        
        private async void DeleteCustomer_Handler(object sender, EventArgs e)
        {
            if (Customer != null)
            {
                // HandleAfterDeleteCustomer is passed as the callback; it pops this page with
                // true.
                var page = new DeleteCustomerPopup(
                    DeleteCustomerViewModel.Create(Customer.CustomerId, HandleAfterDeleteCustomer));
                
                await NavPage.PushProviderModalAsync(page, true);
            }
        }
		#endregion

		#region public variables
		Customer _customer = null;
        public Customer Customer
        {
            get => _customer;
            set => SetProperty(ref _customer, value);
        }

        bool _loading;
        public bool Loading
        {
            get => _loading;
            set => SetProperty(ref _loading, value);
        }

		bool _isChecksEnabled;
        public bool IsCheckEnabled
        {
            get => _isChecksEnabled;
            set => SetProperty(ref _isChecksEnabled, value);
        }

        bool _isCheckApplied;
        public bool IsCheckApplied
        {
            get => _isCheckApplied;
            set => SetProperty(ref _isCheckApplied, value);
        }

        GeneralInformationViewModel _generalInformationViewModel;
        public GeneralInformationViewModel GeneralInformationViewModel =>
            _generalInformationViewModel ?? (_generalInformationViewModel = new GeneralInformationViewModel(customerService, this));

        /// <summary>
        /// Created on first read with the recurringSettings value current at that moment.
        /// </summary>
        PaymentMethodViewModel _paymentMethodViewModel;
        public PaymentMethodViewModel PaymentMethodViewModel =>
            _paymentMethodViewModel ?? (_paymentMethodViewModel = new PaymentMethodViewModel(paymentMethodService, transactionService, principalService, this, recurringSettings));

        CustomerTransactionHistoryViewModel _customerTransactionHistoryViewModel;
        public CustomerTransactionHistoryViewModel CustomerTransactionHistoryViewModel =>
            _customerTransactionHistoryViewModel ?? (_customerTransactionHistoryViewModel = new CustomerTransactionHistoryViewModel(transactionService, this));

        CustomerRecurringScheduleViewModel _customerRecurringScheduleViewModel;
        public CustomerRecurringScheduleViewModel CustomerRecurringScheduleViewModel =>
            _customerRecurringScheduleViewModel ?? (_customerRecurringScheduleViewModel = new CustomerRecurringScheduleViewModel(recurringSheduleService, this, expandedScheduleId));

        public bool ShouldLoadDataOnGeneralInformationViewModel { get; set; }
        public bool ShouldLoadDataOnPaymentMethodViewModel { get; set; }
        public bool ShouldLoadDataOnTransactionHistoryViewModel { get; set; }
        public bool ShouldLoadDataOnRecurringScheduleViewModel { get; set; }

        public CustomerDetailsSections _currentSection;
        public CustomerDetailsSections CurrentSection
        {
            get => _currentSection;
            set
            {
                SetProperty(ref _currentSection, value);
                // SectionName is derived from CurrentSection, so its change is raised as well.
                RaisePropertyChanged(nameof(SectionName));
            }
        }

        /// <summary>
        /// Null for a missing customer or a blank id, never an empty string.
        /// </summary>
        public string CustomerID => !string.IsNullOrWhiteSpace(Customer?.CustomerId) ? Customer.CustomerId : null;

        /// <summary>
        /// Unknown section covers any value outside the four named sections.
        /// </summary>
        public string SectionName => CurrentSection == CustomerDetailsSections.GeneralInformation ? "General Information" :
                                     CurrentSection == CustomerDetailsSections.PaymentMethod ? "Payment Method" :
                                     CurrentSection == CustomerDetailsSections.RecurringSchedule ? "Recurring schedule" :
                                     CurrentSection == CustomerDetailsSections.TransactionHistory ? "Transaction History" :
                                     "Unknown section";


        bool debouncePageShift;
        Command _leftPageCommand;
        /// <summary>
        /// Both page commands share HandlePageShift; each command object is created once, on first
        /// read.
        /// </summary>
        public Command LeftPageCommand => _leftPageCommand ?? (_leftPageCommand = new Command(() => HandlePageShift(forward: false)));
        Command _rightPageCommand;
        public Command RightPageCommand => _rightPageCommand ?? (_rightPageCommand = new Command(() => HandlePageShift(forward: true)));
        #endregion

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // Settings load on appearance until they have loaded once. After that, the flag prevents reloading
            // when returning from pushed pages.
            if (shouldLoadSettings)
            {
                // Cleared before awaiting, so a second appearance during the load does not start
                // another one.
                shouldLoadSettings = false;
                try
                {
                    await LoadSettings();
                }
                catch (Exception ex)
                {
                    // Sets the flag again so the next appearance retries.
                    shouldLoadSettings = true;
                    LogError(ex);
                    await DisplayError("Unable to load settings", "Ok");
                }
            }

            if (stateAftreCreatedCustomerNewTransaction != null)
            {
                // Refetches the customer; through CustomerChanged this marks every section for
                // reload and refreshes the visible one.
                await LoadCustomer();
                if (stateAftreCreatedCustomerNewTransaction.ShouldShowTransactionHistory &&
                    CurrentSection != CustomerDetailsSections.TransactionHistory)
                {
                    // Sets RecurringSchedule first, so the forward shift lands on the section that
                    // follows it in CalculateNextPage's order.
                    CurrentSection = CustomerDetailsSections.RecurringSchedule;
                    HandlePageShift(true);
                }
                // Cleared so the reload happens only once per return.
                stateAftreCreatedCustomerNewTransaction = null;
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            base.OnWillBecomeVisibleAfterPop(data);
            
            // Other pop data is ignored and leaves any stored state untouched.
            if (data is StateAftreCreatedCustomerNewTransaction state)
            {
                stateAftreCreatedCustomerNewTransaction = state;
            }
        }

        async void HandlePageShift(bool forward)
        {
            // Drops shifts requested while a previous one is still inside its 300 ms window.
            if (debouncePageShift)
            {
                return;
            }

            debouncePageShift = true;
            CloseKeyboard();

            // Sections are treated as numbers from 1 to the section count; CalculateNextPage wraps
            // the step at both ends.
            int pageCounter = (int)CurrentSection;
            if (forward)
            {
                pageCounter = CalculateNextPage(pageCounter + 1);
            }
            else
            {
                pageCounter = CalculateNextPage(pageCounter - 1);
            }

            CustomerDetailsSections nextSection = (CustomerDetailsSections)pageCounter;
            CurrentSection = nextSection;

			Guard.ThrowInDebug<NotImplementedException>(showDelegate == null, "Set show delegate for showing content of tab");
			// Invokes the page's ToggleContent, which reads the CurrentSection just set.
			showDelegate?.Invoke();

			// Keeps the debounce flag set for 300 ms after the switch.
			await Task.Delay(300);
            debouncePageShift = false;
        }

        private int CalculateNextPage(int number)
        {
            int numberOfSections = Enum.GetValues(typeof(CustomerDetailsSections)).Length;
            // Maps any number into 1..N for N sections: with 4 sections, 5 gives 1, 0 gives 4 and
            // 3 stays 3.
            var remainder = number % numberOfSections;
            if (remainder <= 0)
            {
                remainder = numberOfSections;
            }
            return remainder;
        }

        /// <summary>
        /// Marks all four sections for reload, then calls OnAppearing only on the view model of the
        /// visible section, creating it if needed; the other sections keep their flag set.
        /// </summary>
        void CustomerChanged()
        {
			ShouldLoadDataOnGeneralInformationViewModel = true;
			ShouldLoadDataOnPaymentMethodViewModel = true;
			ShouldLoadDataOnTransactionHistoryViewModel = true;
			ShouldLoadDataOnRecurringScheduleViewModel = true;
            switch (CurrentSection)
            {
                case CustomerDetailsSections.GeneralInformation:
                    GeneralInformationViewModel.OnAppearing();
					break;
                case CustomerDetailsSections.PaymentMethod:
                    PaymentMethodViewModel.OnAppearing();
					break;
                case CustomerDetailsSections.TransactionHistory:
					CustomerTransactionHistoryViewModel.OnAppearing();
					break;
                case CustomerDetailsSections.RecurringSchedule:
					CustomerRecurringScheduleViewModel.OnAppearing();
					break;
            }
			
        }


        /// <summary>
        /// Order matters: the principal must be loaded before CheckIfChecksEnabledAndApplied reads
        /// it.
        /// </summary>
        public async Task LoadSettings()
        {
			try
			{
                Loading = true;
				await LoadPrincipal();
                CheckIfChecksEnabledAndApplied();
				await LoadRecurringSetting();
                await LoadUserSetting();
            }
            catch (Exception)
            {
                // Rethrown so OnAppearing can set shouldLoadSettings again and show an error;
                // Loading still resets in finally.
                throw;
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task LoadRecurringSetting()
        {
            // Service calls run through Task.Run; a failed response leaves the previous
            // recurringSettings in place.
            var response = await Task.Run(async () => await settingService.LoadRecurringSchedulesSettings());
            if (response.IsSuccess)
            {
                this.recurringSettings = response.Data;
            }
        }

        private async Task LoadUserSetting()
        {
            // Same pattern as the recurring settings: userSettings changes only on success.
            var response = await Task.Run(async () => await settingService.LoadUserSettings());
            if (response.IsSuccess)
            {
                this.userSettings = response.Data;
            }
        }

        private async Task LoadPrincipal()
        {
            Principal principal = await Task.Run(async () => await principalService.GetPrincipalAsync());
            // Stored even if the service returns null, which CheckIfChecksEnabledAndApplied treats
            // as checks disabled.
            this.principal = principal;
        }

        public async Task LoadCustomer()
        {
			try
			{
				Loading = true;


				// Uses the current Customer's id, so Customer must be set before this runs.
				var outcome = await Task.Run(async () => { return await customerService.GetCustomerAsync(Customer.CustomerId); });

				if (outcome.IsSuccess)
				{
					// The response is mapped into a new Customer instance, which is what the
					// reference check in BackClick_Handler detects.
					var newCustomerData = mapper.Map<Customer>(outcome.Data);
					Customer = newCustomerData;

					CustomerChanged();
				}
				else
				{
					// Failures reported by the service are logged and shown with the service's
					// message; exceptions get a generic message instead.
					LogError(outcome.ErrorMessage.Error);
					await DisplayError(outcome.ErrorMessage.Error.Message, "Ok");
				}
			}
			catch (Exception ex)
			{
				LogError(ex);
				await DisplayError("Unable to get customer", "Ok");
			}
			finally
			{
                Loading = false;
			}
        }

		protected async void HandleAfterDeleteCustomer(Customer customer)
		{
            // Pops with true, the same flag BackClick_Handler passes when the customer was
            // reloaded.
            await NavPage.PopProviderAsync(true);
		}

		private void CheckIfChecksEnabledAndApplied()
        {
			// We only want to show ACH (Checks) option if transaction is not canadian and eligible

			if (principal != null && !principal.IsCanadian())
			{
				IsCheckEnabled = true;
				IsCheckApplied = principal.CurrentKey.ValidationInfo.ACHEnabled;
			}
			else
			{
				// IsCheckApplied keeps its previous value when checks are disabled.
				IsCheckEnabled = false;
			}
		}

        public void SetShowDelegate(ShowDelegate showDelegate)
        {
            // The page registers ToggleContent here from its constructor; HandlePageShift calls it
            // after each section change.
            this.showDelegate = showDelegate;
        }

		public async Task DisplayAlert(string title, string message, string okText)
		{
			await base.DisplayAlert(title, message, okText);
		}
	}
}
