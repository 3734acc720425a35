/*
 * Carries a payment site's name and a previously generated link, copied from the server DTO. Both
 * are sent back as a dictionary that leaves out blank values.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorPaymentSiteSettingRecordData : IDataDictionaryConverter
    {
        public string Name { get; set; }
        public string PreviouslyGeneratedLink { get; set; }

        public static GalnelorPaymentSiteSettingRecordData FromDto(GalnelorPaymentSiteSettingsRecordDataDto dataDto)
        {
            var settingsData = new GalnelorPaymentSiteSettingRecordData();
            if (dataDto != null)
            {
                settingsData.Name = dataDto.Name;
                settingsData.PreviouslyGeneratedLink = dataDto.Previously_generated_link;
            }

            return settingsData;
        }

        /// <summary>
        /// Both strings stay null, so a default record converts to an empty dictionary.
        /// </summary>
        public static GalnelorPaymentSiteSettingRecordData GetDefaultData()
        {
            return new GalnelorPaymentSiteSettingRecordData();
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var values = new Dictionary<string, string>();
            // The two tests differ: a Name of only spaces is still sent, while a link of only
            // spaces is dropped. The link goes under the key previously_generated_link.
            if (!string.IsNullOrEmpty(Name))
                values.Add(nameof(Name).ToLowerInvariant(), Name);
            if (!string.IsNullOrWhiteSpace(PreviouslyGeneratedLink))
                values.Add(nameof(GalnelorPaymentSiteSettingsRecordDataDto.Previously_generated_link).ToLowerInvariant(), PreviouslyGeneratedLink);

            return values;
        }
    }
}
