namespace BelviLix.Domain.Services
{
    public interface IGalnelorSalesTaxCache
    {
        /// <summary>
        /// Returns the cached sales tax settings.
        /// </summary>
        GalnelorSalesTaxRecordData GetSalesTaxCache();

        /// <summary>
        /// The sales tax settings of a DBA (a key); null when there are none.
        /// </summary>
        System.Threading.Tasks.Task<GalnelorSalesTaxRecordData> TryGetGalnelorSalesTaxSettingsByDba(string dba);
    }
}
