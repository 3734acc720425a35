/*
 * Adds to BaseOptions two methods that each take a DateTime, one for the range's begin date and
 * one for its end; neither returns anything and no getter is declared.
 */
using BelviLix.Mobile.Data;
using System;

namespace BelviLix.Domain
{
    public class TransactionHistoryOptions : BaseOptions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBeginDate(DateTime date)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEndDate(DateTime date)
        {
        }
    }
}
