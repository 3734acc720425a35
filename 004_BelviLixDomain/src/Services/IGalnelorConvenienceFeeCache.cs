namespace BelviLix.Domain.Services
{
    public interface IGalnelorConvenienceFeeCache
    {
        /// <summary>
        /// Returns the cached convenience fee settings.
        /// </summary>
        GalnelorConvenienceFeesRecordData GetConvenienceFeeCache();

        /// <summary>
        /// The card convenience fee settings of a DBA (a key); null when there are none.
        /// </summary>
        System.Threading.Tasks.Task<GalnelorConvenienceFeesRecordData> TryGetGalnelorCardConvenienceFeeSettingsByDba(string dba);
    }
}
