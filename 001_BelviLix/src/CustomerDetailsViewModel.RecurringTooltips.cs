using System;

namespace BelviLix
{
    public partial class CustomerDetailsViewModel
    {
        /// <summary>
        /// A schedule's charge-attempt tooltip is to show the message.
        /// </summary>
        public event Action<BindableCustomerRecurringSchedule, string> ShowRecurringScheduleManageChargeAttemptPopup;

        /// <summary>
        /// A schedule's status tooltip is to show the message.
        /// </summary>
        public event Action<BindableCustomerRecurringSchedule, string> ShowRecurringScheduleStatusEditPopup;

        /// <summary>
        /// A payment method's or a schedule's action popup is open.
        /// </summary>
        public bool IsAnyPopupOpened => PaymentMethodViewModel.IsPopupVisible || CustomerRecurringScheduleViewModel.IsPopupVisible;
    }
}
