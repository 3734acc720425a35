/*
 * Bit flags selecting customer-details tabs; all four together equal 15 (1|2|4|8).
 */
using System;
namespace BelviLix
{
    [Flags]
    public enum CustomerDetailsTabType
    {
        None = 0,
        GeneralInformation = (1 << 0),
        PaymentMethod = (1 << 1),
        RecurringSchedule = (1 << 2),
        TransactionHistory = (1 << 3)
    }
}
