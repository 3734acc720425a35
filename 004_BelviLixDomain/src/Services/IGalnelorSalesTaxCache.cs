namespace BelviLix.Domain.Services
{
    public interface IGalnelorSalesTaxCache
    {
        /// <summary>
        /// Returns the cached sales tax settings.
        /// </summary>
        GalnelorSalesTaxRecordData GetSalesTaxCache();
    }
}
