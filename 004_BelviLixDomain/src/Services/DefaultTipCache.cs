/*
 * Serves a tip cache with no tip settings: GetTipCache builds a new record on each call, and both
 * default lookups report that no tip is chosen.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class DefaultTipCache : IGalnelorTipCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultTipCache() { }

        public GalnelorTipRecordData GetTipCache() => new GalnelorTipRecordData();

        /// <summary>
        /// SelectedTotalTip, PreviousSelectedTip and IndexOfTip only hold what callers set; nothing
        /// here reads them.
        /// </summary>
        public double? SelectedTotalTip { get; set; }

        public TipCacheItem PreviousSelectedTip { get; set; }

        /// <summary>
        /// -1 means no tip option is selected, the same value TryGetDefaultIndexOfTip returns.
        /// </summary>
        public int IndexOfTip { get; set; } = -1;

        /// <summary>
        /// No tip settings are kept by this cache: there is no default tip.
        /// </summary>
        public System.Threading.Tasks.Task<TipCacheItem> TryGetDefaultTipItem() => System.Threading.Tasks.Task.FromResult<TipCacheItem>(null);

        public System.Threading.Tasks.Task<int> TryGetDefaultIndexOfTip() => System.Threading.Tasks.Task.FromResult(-1);
    }
}
