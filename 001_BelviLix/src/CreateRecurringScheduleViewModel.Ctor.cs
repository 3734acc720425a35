/*
 * Create variant of the recurring schedule screen. Every dependency and the customer go to the
 * base class unchanged, and this class adds no state.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public partial class CreateRecurringScheduleViewModel
    {
        public CreateRecurringScheduleViewModel(IDataLoadMediator dataLoadMediator, ISettingLoaderService settingLoaderService, IPrincipalService principalService,
            IPaymentMethodService paymentMethodService, IRecurringSheduleService recurringSheduleService, CURecurringScheduleTotalViewModel totalAmountViewModel, Customer customer)
            : base(dataLoadMediator, settingLoaderService, principalService, paymentMethodService, recurringSheduleService, totalAmountViewModel, customer)
        {
        }
    }
}
