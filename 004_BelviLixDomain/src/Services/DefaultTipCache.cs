using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// Default tip cache with only a parameterless constructor.
    /// </summary>
    public class DefaultTipCache : IGalnelorTipCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultTipCache() { }

        public GalnelorTipRecordData GetTipCache() => new GalnelorTipRecordData();
    }
}
