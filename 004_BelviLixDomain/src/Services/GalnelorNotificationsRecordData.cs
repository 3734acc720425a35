/*
 * Keeps three on/off notification preferences, filled from the server DTO or set to all off by
 * default. They are written back as a dictionary that carries only the switched-on ones.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorNotificationsRecordData : IDataDictionaryConverter
    {
        public bool AccountUpdater { get; set; }
        public bool PhonePayFree { get; set; }
        public bool Covid19 { get; set; }

        public static GalnelorNotificationsRecordData FromDto(GalnelorNotificationsRecordDataDto dataDto)
        {
            var settingsData = new GalnelorNotificationsRecordData();
            // With a null DTO every flag stays false, the same as GetDefaultData.
            if (dataDto != null)
            {
                settingsData.AccountUpdater = dataDto.account_updater;
                settingsData.PhonePayFree = dataDto.phone_pay_free;
                settingsData.Covid19 = dataDto.covid_19;
            }
            return settingsData;
        }

        public static GalnelorNotificationsRecordData GetDefaultData()
        {
            return new GalnelorNotificationsRecordData
            {
                AccountUpdater = false,
                Covid19 = false,
                PhonePayFree = false
            };
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var values = new Dictionary<string, string>();
            // False flags are left out rather than sent as "false". With all three on, the keys
            // are account_updater, phone_pay_free and covid_19, each mapped to "true" (bool's
            // "True" lowered). With all off the dictionary is empty.
            if (AccountUpdater)
                values.Add(nameof(GalnelorNotificationsRecordDataDto.account_updater).ToLowerInvariant(), AccountUpdater.ToString().ToLowerInvariant());
            if (PhonePayFree)
                values.Add(nameof(GalnelorNotificationsRecordDataDto.phone_pay_free).ToLowerInvariant(), PhonePayFree.ToString().ToLowerInvariant());
            if (Covid19)
                values.Add(nameof(GalnelorNotificationsRecordDataDto.covid_19).ToLowerInvariant(), Covid19.ToString().ToLowerInvariant());

            return values;
        }
    }
}
