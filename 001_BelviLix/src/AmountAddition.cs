/*
 * Bit flags for additions to an amount: each member is one bit, so values combine with |, and None
 * is zero.
 */
using System;
namespace BelviLix
{
    [Flags]
    public enum AmountAddition
    {
        None = 0,
        CCConveninceFee = (1 << 0),
        ACHConveninceFee = (1 << 1),
        SalesTax = (1 << 2),
        Tip = (1 << 3),
        TipAdded = (1 << 4),
        FeeIncluded = (1 << 5),
        TaxIncluded = (1 << 6),
    }
}
