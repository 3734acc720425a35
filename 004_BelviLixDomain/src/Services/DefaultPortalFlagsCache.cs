/*
 * Supplies portal flags with no stored state: every LoadPortalFlagsCache call asks
 * GalnelorPortalFlagsRecordData.GetDefaultData() afresh and returns its result.
 */
using System.Runtime.CompilerServices;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data;
using Newtonsoft.Json;

namespace BelviLix.Domain.Services
{
    public class DefaultPortalFlagsCache : IPortalFlagsCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultPortalFlagsCache() { }

        public GalnelorPortalFlagsRecordData LoadPortalFlagsCache() => GalnelorPortalFlagsRecordData.GetDefaultData();
    }
}
