/*
 * Gives the recurring-schedule flow a view model that works exactly like NewCustomerViewModel. It
 * is built from the same seven services, sets the base's trailing flag to true and adds no members
 * of its own.
 */
using BelviLix.Domain;
using BelviLix.Domain.Services;
using AutoMapper;
using Xamarin.Forms;

namespace BelviLix
{
	public class NewReccuringScheduleViewModel : NewCustomerViewModel
	{
		public NewReccuringScheduleViewModel
		(
			 IPrincipalService principalService,
			 ICustomerService customerService,
			 ITransactionService transactionService,
			 IPaymentMethodService paymentMethodService,
			 IRecurringSheduleService recurringSheduleService,
			 IMapper mapper,
			 ISettingService settingService
		 ) : base(principalService,
				customerService,
				transactionService,
				paymentMethodService,
				recurringSheduleService,
				mapper,
				settingService,
				true)
		{
			
		}
	}
}
