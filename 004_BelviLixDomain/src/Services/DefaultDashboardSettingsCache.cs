/*
 * Satisfies IDashboardSettingsCache without stored state: each LoadDashboardSettingsCache call
 * returns whatever GalnelorDashboardSettingRecordData.GetDefaultData() yields, calling it anew
 * every time.
 */
using System.Runtime.CompilerServices;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data;
using Newtonsoft.Json;

namespace BelviLix.Domain.Services
{
    public class DefaultDashboardSettingsCache : IDashboardSettingsCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultDashboardSettingsCache() { }

        public GalnelorDashboardSettingRecordData LoadDashboardSettingsCache() => GalnelorDashboardSettingRecordData.GetDefaultData();
    }
}
