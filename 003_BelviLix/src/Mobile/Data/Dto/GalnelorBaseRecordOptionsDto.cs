/*
 * Identifies one settings record for a request. Software name, version and table name are fixed
 * from ApplicationSettings when the object is built; only the primary key comes from the caller.
 */
using BelviLix.Data;

namespace BelviLix.Mobile.Data.Dto
{
    public class GalnelorBaseRecordOptionsDto
    {
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;
        public readonly string TableName = ApplicationSettings.SettingsTableName;
        /// <summary>
        /// Get-only, so the key can't change after the constructor sets it.
        /// </summary>
        public string PrimaryKey { get; }

        public GalnelorBaseRecordOptionsDto(string primaryKey)
        {
            PrimaryKey = primaryKey;
        }
    }
}
