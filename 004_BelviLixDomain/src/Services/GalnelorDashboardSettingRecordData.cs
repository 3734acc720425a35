/*
 * Holds the dashboard's history-date setting. It is built either from a server DTO or from fixed
 * defaults, and turned back into a string dictionary for sending.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public class GalnelorDashboardSettingRecordData : IDataDictionaryConverter
    {
        public HistoryDate Date { get; set; }

        public static GalnelorDashboardSettingRecordData FromDto(GalnelorDashboardSettingsRecordDataDto dataDto)
        {
            var settingsData = new GalnelorDashboardSettingRecordData();
            // A null DTO yields a record whose Date keeps its type's default value, not the
            // Last4Days that GetDefaultData picks.
            if (dataDto != null)
            {
                settingsData.Date = dataDto.Date.ConvertTransactionHistoryDate();
            }
            return settingsData;
        }

        public static GalnelorDashboardSettingRecordData GetDefaultData()
        {
            return new GalnelorDashboardSettingRecordData
            {
                Date = HistoryDate.Last4Days,
            };
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
           var values = new Dictionary<string, string>();
           // The result always has exactly one entry, key "date", whatever Date holds.
           values.Add(nameof(Date).ToLowerInvariant(), Date.ToSettingString());

             return values;
        }
    }
}
