/*
 * Bit flags with one permission per bit, from bit 0 to bit 10, so a combined value can hold any
 * set of them; None grants nothing.
 */
using System;
namespace BelviLix
{
    [Flags]
    public enum CustomerDetailsPermissionElements
    {
        None = 0,
        CanUserEditCustomerDetails = (1 << 0),
        CanUserViewTransactionHistory = (1 << 1),
        CanUserAddNewCreditCardPaymentMethod = (1 << 2),
        CanUserAddNewCheckPaymentMethod = (1 << 3),
        CanUserRemovePaymentMethod = (1 << 4),
        CanUserAddNewRecurringSchedule = (1 << 5),
        CanUserRemoveRecurringSchedule = (1 << 6),
        CanUserCreateNewTransactionForCustomer = (1 << 7),
        CanUserDeleteCustomer = (1 << 8),
        CanUserViewBigRedButton = (1 << 9),
        /// <summary>
        /// This is the highest bit in use (1 &lt;&lt; 10 = 1024), so all eleven flags together
        /// equal 2047.
        /// </summary>
        CanUserViewSaveChangesButton = (1 << 10)
    }
}
