/*
 * Holds two multi-factor flags, software MFA enabled and phone number verified, and moves them
 * between their DTO and a flat string map. A null DTO gives both flags false, the same as
 * GetDefaultData. ConvertDataToDictionary writes only the flags that are true, each as a
 * lower-case key with the value "true", so the all-false state becomes an empty map.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorMFASettingsRecordData : IDataDictionaryConverter
    {
        public bool EnableSoftwareMfa { get; set; }
        public bool PhoneNumberVerified { get; set; }

        public static GalnelorMFASettingsRecordData FromDto(GalnelorMFASettingsRecordDataDto dataDto)
        {
            var data = new GalnelorMFASettingsRecordData();

            if (dataDto != null)
            {
                data.EnableSoftwareMfa = dataDto.Enable_software_mfa;
                data.PhoneNumberVerified = dataDto.Phone_number_verified;
            }

            return data;
        }

        public static GalnelorMFASettingsRecordData GetDefaultData()
        {
            var data = new GalnelorMFASettingsRecordData();

            data.EnableSoftwareMfa = false;
            data.PhoneNumberVerified = false;

            return data;
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var dic = new Dictionary<string, string>();

            if (EnableSoftwareMfa)
            {
                dic.Add("Enable_software_mfa".ToLowerInvariant(), EnableSoftwareMfa.ToString().ToLowerInvariant());
            }

            if (PhoneNumberVerified)
            {
                dic.Add("Phone_number_verified".ToLowerInvariant(), PhoneNumberVerified.ToString().ToLowerInvariant());
            }

            return dic;
        }
    }
}
