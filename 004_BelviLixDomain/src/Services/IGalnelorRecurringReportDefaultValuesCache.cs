/*
 * Contract that returns the cached recurring report default values synchronously.
 */
namespace BelviLix.Domain.Services
{
    public interface IGalnelorRecurringReportDefaultValuesCache
    {
        GalnelorRecurringReportDefaultValuesRecordData GetRecurringReportDefaultValuesCache();
    }
}
