/*
 * The constructor of the edit recurring schedule screen model. It passes the services, the total
 * amount model and the customer to the base, and keeps the navigation parameters.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class EditRecurringScheduleViewModel
    {
        public EditRecurringScheduleViewModel(IDataLoadMediator dataLoadMediator, ISettingLoaderService settingLoaderService, IPrincipalService principalService,
            IPaymentMethodService paymentMethodService, IRecurringSheduleService recurringSheduleService, CURecurringScheduleTotalViewModel totalAmountViewModel, Customer customer,
            RecurringScheduleNavigationParameters navigationParameters)
            : base(dataLoadMediator, settingLoaderService, principalService, paymentMethodService, recurringSheduleService, totalAmountViewModel, customer)
        {
            // The only state this constructor adds; the base receives everything else.
            NavigationParameters = navigationParameters;
        }

        /// <summary>
        /// The schedule edited and the revision it was read at.
        /// </summary>
        RecurringScheduleNavigationParameters NavigationParameters { get; }
    }
}
