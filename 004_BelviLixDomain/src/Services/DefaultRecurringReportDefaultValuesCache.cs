/*
 * Hands out recurring-report default values without caching: each call builds a new
 * GalnelorRecurringReportDefaultValuesRecordData, so two calls never return the same object.
 */
using System.Runtime.CompilerServices;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class DefaultRecurringReportDefaultValuesCache : IGalnelorRecurringReportDefaultValuesCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultRecurringReportDefaultValuesCache() { }

        public GalnelorRecurringReportDefaultValuesRecordData GetRecurringReportDefaultValuesCache() => new GalnelorRecurringReportDefaultValuesRecordData();
    }
}
