/*
 * Sets the start and end of a transaction-history query from DateTime values as year-month-day
 * strings.
 */
using BelviLix.Common;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Domain
{
    public class TransactionHistoryOptions : BaseOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBeginDate(DateTime date)
        {
            // Time of day is dropped, and month and day are not zero-padded, so month 3, day 5
            // ends in -3-5 rather than -03-05; SetEndDate formats the same way.
            DateBegin = $"{date.Year}-{date.Month}-{date.Day}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEndDate(DateTime date)
        {
            DateEnd = $"{date.Year}-{date.Month}-{date.Day}";
        }
    }
}
