namespace BelviLix.Domain.Services
{
    public interface IGalnelorTipCache
    {
        /// <summary>
        /// Returns the cached tip settings.
        /// </summary>
        GalnelorTipRecordData GetTipCache();
    }
}
