/*
 * Serves default sales-tax data: GetSalesTaxCache returns
 * GalnelorSalesTaxRecordData.GetDefaultData(), and the per-dba lookup wraps that result.
 */
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class DefaultSalesTaxCache : IGalnelorSalesTaxCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultSalesTaxCache() { }

        public GalnelorSalesTaxRecordData GetSalesTaxCache() => GalnelorSalesTaxRecordData.GetDefaultData();

        /// <summary>
        /// The dba does not change the result; the task is already completed when returned.
        /// </summary>
        public System.Threading.Tasks.Task<GalnelorSalesTaxRecordData> TryGetGalnelorSalesTaxSettingsByDba(string dba) => System.Threading.Tasks.Task.FromResult(GetSalesTaxCache());
    }
}
