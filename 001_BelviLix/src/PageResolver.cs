/*
 * Maps view models to the Xamarin.Forms pages that display them, and picks the app's login and
 * root screens. Both screen methods get start view models from a ViewModelResolver taken from the
 * shared container and pass them through Resolve. The root screen uses the first screen reported
 * by IFirstPageService when that path succeeds and otherwise falls back to the dashboard. Any
 * failure on the first-screen path, including Resolve throwing, becomes null so the fallback runs.
 */
using BelviLix.Domain.Services;
using System;
using Xamarin.Forms;

namespace BelviLix
{
	public class PageResolver : IPageResolver, IEntryScreenResolver
	{
		/// <summary>
		/// Cases are tried top to bottom and the first matching type pattern wins. A view model
		/// class that derives from another listed one must therefore appear above it, or it gets
		/// the base type's page. Several view model types share one page class; for example,
		/// SaleViewModel and DeepLinkNewTransactionViewModel both open NewTransactionPage.
		/// </summary>
		public Page Resolve<T>(T vm) where T : BaseViewModel
		{
			switch (vm)
			{
				case DeepLinkTransactionProcessedViewModel _vm: return new DeepLinkTransactionProcessedPopup(_vm);
				case TransactionProcessedViewModel _vm: return new TransactionProcessedPopup(_vm);
				case HomeViewModel _vm: return new HomePage(_vm);
				case SaleViewModel _vm: return new NewTransactionPage(_vm);
				case AppPESwipeViewModel _vm: return new PESwipeNewTransactionPage(_vm);
				case DeepLinkFastSwipeViewModel _vm: return new NewSwipePage(_vm);
				case SignatureViewModel _vm: return new SignaturePage(_vm);
				case DeepLinkNewTransactionViewModel _vm: return new NewTransactionPage(_vm);
				case CustomerAdvancedOptionViewModel _vm: return new AdvancedOptionsPage(_vm);
				case AdvancedOptionsViewModel _vm: return new AdvancedOptionsPage(_vm);
				case RegistrationViewModel _vm: return new RegisterPage(_vm);
				case LoginViewModel _vm: return new LoginPage(_vm);
				case CountryPickerViewModel _vm: return new CountryPickerPage(_vm);
				case ForgotPasswordViewModel _vm: return new ForgotPasswordPage(_vm);
				case TransactionHistoryViewModel _vm: return new TransactionHistoryPage(_vm);
				case HistoryFiltersViewModel _vm: return new HistoryFiltersPage(_vm);
				case HistoryDetailsViewModel _vm: return new HistoryDetailsPage(_vm);
				case AdjustViewModel _vm: return new AdjustPage(_vm);
				case CustomersViewModel _vm: return new CustomersPage(_vm);
				case CustomerFilterViewModel _vm: return new CustomerFilterPage(_vm);
				case BottomNavViewModel _vm: return new Modules._Shared._test.testBottomNavRootPage(_vm);
				case CustomerDetailsViewModel _vm: return new CustomerDetailsPage(_vm);
				case CustomerNewTransactionViewModel _vm: return new CustomerNewTransactionPage(_vm);
				case RecurringSchedulesViewModel _vm: return new RecurringSchedulesPage(_vm);
				case RecurringScheduleFilterViewModel _vm: return new RecurringScheduleFilterPage(_vm);
				case NewReccuringScheduleViewModel _vm: return new NewCustomerPage(_vm);
				case NewCustomerViewModel _vm: return new NewCustomerPage(_vm);
				case DeepLinkErrorViewModel _vm: return new DeepLinkErrorPage(_vm);
				case BatchListViewModel _vm: return new BatchListPage(_vm);
				case BatchDetailsViewModel _vm: return new BatchDetailsPopupPage(_vm);
				case ScanningForBluetoothDevicesViewModel _vm: return new ScanningForBluetoothDevicesPopupPage(_vm);
				case CloseCurrentBatchViewModel _vm: return new CloseCurrentBatchPage(_vm);
				case DashboardViewModel _vm: return new DashboardPage(_vm);
				case PaymentRequestViewModel _vm: return new PaymentRequestPage(_vm);
				case SettingsViewModel _vm: return new SettingsPage(_vm);
				case DisplaySettingsViewModel _vm: return new DisplaySettingsPage(_vm);
				case TimezonePickerViewModel _vm: return new TimezonePickerPage(_vm);
				case SendPaymentRequestTestEmailViewModel _vm: return new PaymentSiteEmailPage(_vm);
				case PaymentSiteEmailViewModel _vm: return new PaymentSiteEmailPage(_vm);
				case PaymentSiteTextViewModel _vm: return new PaymentSiteTextPopupPage(_vm);
				case CustomDateTimeFilterViewModel _vm: return new CustomDateTimeFilter(_vm);
				case TransactionSettingsViewModel _vm: return new TransactionSettingsPage(_vm);
				case RecurringSettingsViewModel _vm: return new RecurringSettingsPage(_vm);
				case KeysSettingsViewModel _vm: return new KeysSettingsPage(_vm);
				case CreateKeyViewModel _vm: return new CreateKeyPage(_vm);
				case SuccessfulyCreateKeyViewModel _vm: return new SuccessfulyCreateKeyPopupPage(_vm);
				case SendPaymentRequestSettingsViewModel _vm: return new SendPaymentRequestSettingsPage(_vm);
				case UsersViewModel _vm: return new UsersPage(_vm);
				case UserFilterViewModel _vm: return new UserFilterPage(_vm);
				case CreateUserViewModel _vm: return new CreateUserPage(_vm);
				case CreatedUsersViewModel _vm: return new CreatedUsersPopupPage(_vm);
				case SetupMFAViewModel _vm: return new SetupMFAPage(_vm);
				case ConfirmCodeViewModel _vm: return new ConfirmCodePage(_vm);

				// Reached for any view model type not listed, and also for a null vm, since no
				// type pattern matches null.
				default: throw new InvalidOperationException("Forgot to register a type?");
			}
		}

		public Page ResolveLoginScreen()
		{
			// ViewModelResolver is fetched from the container on each call rather than injected.
			var viewModelResolver = DIContainer.Instance.Resolve<ViewModelResolver>();

			// ResolveStartViewModel reports success through its return value. On false this method
			// throws rather than returning null, and nothing here catches it.
			if (viewModelResolver.ResolveStartViewModel(out LoginViewModel loginViewModel))
			{
				return Resolve(loginViewModel);
			}
			throw new ArgumentException("No login screen found");
		}

		public Page ResolveRootScreen()
		{
			var viewModelResolver = DIContainer.Instance.Resolve<ViewModelResolver>();

			// Tried first. Null means the first-screen type has no case below, or something on
			// that path threw.
			Page firstScreenPage = GetFirstScreenPage(viewModelResolver);

			if (firstScreenPage != null)
			{
				return firstScreenPage;
			}

			// The fallback. If the first screen was Dashboard and it failed, the same dashboard
			// resolution runs a second time here.
			if (viewModelResolver.ResolveStartViewModel(out DashboardViewModel vm))
			{
				return Resolve(vm);
			}
			throw new InvalidProgramException("Root screen can not be provided.");
		}

		/// <summary>
		/// Every case ignores ResolveStartViewModel's return value. If it leaves the out variable
		/// null, Resolve throws InvalidOperationException, and the catch below returns null so
		/// ResolveRootScreen can fall back.
		/// </summary>
		private Page GetFirstScreenPage(ViewModelResolver viewModelResolver)
		{
			try
			{
				var firstPageService = DIContainer.Instance.Resolve<IFirstPageService>();

				var firstScreenType = firstPageService.GetFirstScreen();

				switch (firstScreenType)
				{
					case Domain.Models.FirstScreenType.Dashboard:
						viewModelResolver.ResolveStartViewModel(out DashboardViewModel dashboardViewModel);
						return Resolve(dashboardViewModel);
					case Domain.Models.FirstScreenType.Transactions: 
						viewModelResolver.ResolveStartViewModel(out TransactionHistoryViewModel transactionHistoryViewModel);
						return Resolve(transactionHistoryViewModel);
					case Domain.Models.FirstScreenType.NewTransactions:
						viewModelResolver.ResolveStartViewModel(out SaleViewModel saleViewModel);
						return Resolve(saleViewModel);
					case Domain.Models.FirstScreenType.Customers: 
						viewModelResolver.ResolveStartViewModel(out CustomersViewModel customersvViewModel);
						return Resolve(customersvViewModel);
					case Domain.Models.FirstScreenType.RecurringSchedules:
						viewModelResolver.ResolveStartViewModel(out RecurringSchedulesViewModel recurringSchedulesViewModel);
						return Resolve(recurringSchedulesViewModel);
					case Domain.Models.FirstScreenType.Batches: 
						viewModelResolver.ResolveStartViewModel(out BatchListViewModel batchListViewModel);
						return Resolve(batchListViewModel);
					case Domain.Models.FirstScreenType.SendPaymentRequest: 
						viewModelResolver.ResolveStartViewModel(out PaymentRequestViewModel paymentRequestViewModel);
						return Resolve(paymentRequestViewModel);
					// FirstScreenType values without a case return null, which also leads to the
					// dashboard fallback.
					default: return null;
				}

			}
			catch (Exception)
			{
				// Any exception is swallowed here without logging, including one from resolving
				// IFirstPageService or from GetFirstScreen.
				return null;
			}

		}
	}
}
