/*
 * Contract that returns the cached dashboard settings record synchronously.
 */
namespace BelviLix.Domain.Services
{
    public interface IDashboardSettingsCache
    {
        GalnelorDashboardSettingRecordData LoadDashboardSettingsCache();
    }
}
