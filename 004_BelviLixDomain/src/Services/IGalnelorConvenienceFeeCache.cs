namespace BelviLix.Domain.Services
{
    public interface IGalnelorConvenienceFeeCache
    {
        /// <summary>
        /// Returns the cached convenience fee settings.
        /// </summary>
        GalnelorConvenienceFeesRecordData GetConvenienceFeeCache();
    }
}
