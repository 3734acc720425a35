/*
 * Update options for one settings record: fixed software and table fields from
 * ApplicationSettings, plus the caller's key, revision, removals and data.
 */
using BelviLix.Data;
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorBaseUpdateRecordOptionsDto
    {
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;
        public readonly string TableName = ApplicationSettings.SettingsTableName;
        public string PrimaryKey { get; }
        public int Revision { get; set; }
        public string[] AttributesToRemove { get; set; }
        public Dictionary<string, string> Data { get; set; }

        public GalnelorBaseUpdateRecordOptionsDto(string primaryKey)
        {
            PrimaryKey = primaryKey;
            // Data starts empty so entries can be added at once; AttributesToRemove stays null
            // until set.
            Data = new Dictionary<string, string>();
        }
    }
}
