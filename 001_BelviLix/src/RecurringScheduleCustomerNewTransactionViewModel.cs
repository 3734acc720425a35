/*
 * Customer new-transaction screen for recurring schedules. It hands every dependency to
 * CustomerNewTransactionViewModel unchanged and only replaces the advanced-options view model with
 * the recurring-schedule variant.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Domain.Models;

namespace BelviLix
{
	public class RecurringScheduleCustomerNewTransactionViewModel : CustomerNewTransactionViewModel
	{
		public RecurringScheduleCustomerNewTransactionViewModel(
			IPaymentMethodService paymentMethodService,
			ITransactionService transactionService,
			IPrincipalService principalService,
			IUserService userService,
			ISettingService settingService,
			Customer customer,
			ISDKTransactionCallback callback = null
			) : base(paymentMethodService,
					transactionService,
					principalService,
					userService,
					settingService,
					customer,
					callback)

		{
		}


		/// <summary>
		/// Resolves the recurring-schedule advanced-options view model, passing it the billing,
		/// shipping and custom-field view models taken from the base. It then stores the result in
		/// CustomerAdvancedOptionViewModel, where the base expects it.
		/// </summary>
		protected override void ResloveAdvancedOptionViewModel()
		{
			var billy = GetBillingViewModel();
			var ship = GetShippingViewModel();
			var custom = GetCustomFieldsViewModel();
			
			this.ResolveViewModel(
				out RecurringScehduleCustomerAdvancedOptionsViewModel newTransactionAdvancedOptionViewModel,
				null,
					billy.ToDIParameter(),
					ship.ToDIParameter(),
					custom.ToDIParameter()
				);
			this.CustomerAdvancedOptionViewModel = newTransactionAdvancedOptionViewModel;
		}
	}
}
