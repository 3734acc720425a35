/*
 * Returns user settings from GalnelorUserSettingRecordData.GetDefaultData() on every call and
 * keeps no state of its own.
 */
using System.Runtime.CompilerServices;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class DefaultUserSettingsCache : IGalnelorUserSettingsCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultUserSettingsCache() { }

        public GalnelorUserSettingRecordData GetUserSettingsCache() => GalnelorUserSettingRecordData.GetDefaultData();
    }
}
