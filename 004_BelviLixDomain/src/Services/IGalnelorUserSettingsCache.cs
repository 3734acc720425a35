/*
 * Contract that returns the cached user settings record synchronously.
 */
namespace BelviLix.Domain.Services
{
    public interface IGalnelorUserSettingsCache
    {
        GalnelorUserSettingRecordData  GetUserSettingsCache();
    }
}
