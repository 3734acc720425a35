/*
 * Serves default convenience-fee data: the sync getter returns
 * GalnelorConvenienceFeesRecordData.GetDefaultData(), and the per-dba lookup wraps that getter's
 * result.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class DefaultConvenienceFeeCache : IGalnelorConvenienceFeeCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultConvenienceFeeCache() { }

        public GalnelorConvenienceFeesRecordData GetConvenienceFeeCache() => GalnelorConvenienceFeesRecordData.GetDefaultData();

        /// <summary>
        /// Whatever dba is passed, the task is already completed and holds the same default data
        /// that GetConvenienceFeeCache returns.
        /// </summary>
        public System.Threading.Tasks.Task<GalnelorConvenienceFeesRecordData> TryGetGalnelorCardConvenienceFeeSettingsByDba(string dba) => System.Threading.Tasks.Task.FromResult(GetConvenienceFeeCache());
    }
}
