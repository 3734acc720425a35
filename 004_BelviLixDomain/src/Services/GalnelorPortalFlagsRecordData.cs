/*
 * Holds seven portal on/off flags. FromDto copies them one-for-one from the server DTO, and
 * GetDefaultData starts with all of them off. ConvertDataToDictionary emits only those that are
 * set, each keyed by the lowercased DTO property name.
 */
using BelviLix.Domain.Services;
using System.Collections.Generic;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain
{
    public class GalnelorPortalFlagsRecordData : IDataDictionaryConverter
    {
        public bool SendCopy { get; set; }
        public bool SendReceipt { get; set; }
        public bool AllowDuplicate { get; set; }
        public bool DisplaySplitPayColumns { get; set; }
        public bool AllowAdjustAmount { get; set; }
        public bool AllowSMSReceipt { get; set; }
        public bool SendSMSReceipt { get; set; }


        public static GalnelorPortalFlagsRecordData FromDto(GalnelorPortalFlagsRecordDataDto dataDto)
        {
            var settingsData = new GalnelorPortalFlagsRecordData();
            // A null DTO leaves all seven flags false.
            if (dataDto != null)
            {
                settingsData.SendCopy = dataDto.Send_copy;
                settingsData.SendReceipt = dataDto.Send_receipt;
                settingsData.AllowDuplicate = dataDto.Allow_duplicate;
                settingsData.DisplaySplitPayColumns = dataDto.Display_split_pay_columns;
                settingsData.AllowAdjustAmount = dataDto.Allow_adjust_amount;
                settingsData.AllowSMSReceipt = dataDto.Allow_sms_receipt;
                settingsData.SendSMSReceipt = dataDto.Send_sms_receipt;
            }

            return settingsData;
        }

        /// <summary>
        /// AllowSMSReceipt and SendSMSReceipt are not named here but still start false, as bool
        /// properties do.
        /// </summary>
        public static GalnelorPortalFlagsRecordData GetDefaultData()
        {
            return new GalnelorPortalFlagsRecordData
            {
                AllowAdjustAmount = false,
                AllowDuplicate = false,
                DisplaySplitPayColumns = false,
                SendCopy = false,
                SendReceipt = false
            };
        }

        /// <summary>
        /// Each set flag becomes one entry whose value is "true", and unset flags add nothing. For
        /// example, a record with only SendCopy and AllowSMSReceipt on yields send_copy and
        /// allow_sms_receipt. An empty dictionary means every flag is off.
        /// </summary>
        public Dictionary<string, string> ConvertDataToDictionary()
        {

            var values = new Dictionary<string, string>();
            // Keys come from nameof, so renaming a DTO property changes the key that is sent.
            if (SendCopy)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Send_copy).ToLowerInvariant(), SendCopy.ToString().ToLowerInvariant());
            if (SendReceipt)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Send_receipt).ToLowerInvariant(), SendReceipt.ToString().ToLowerInvariant());
            if (AllowDuplicate)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Allow_duplicate).ToLowerInvariant(), AllowDuplicate.ToString().ToLowerInvariant());
            if (DisplaySplitPayColumns)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Display_split_pay_columns).ToLowerInvariant(),
                    DisplaySplitPayColumns.ToString().ToLowerInvariant());
            if (AllowAdjustAmount)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Allow_adjust_amount).ToLowerInvariant(),
                    AllowAdjustAmount.ToString().ToLowerInvariant());
            // The two SMS flags write the literal "true", the same text the other branches get by
            // lowering bool.ToString().
            if (AllowSMSReceipt)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Allow_sms_receipt).ToLowerInvariant(), "true");
            if (SendSMSReceipt)
                values.Add(nameof(GalnelorPortalFlagsRecordDataDto.Send_sms_receipt).ToLowerInvariant(), "true");

            return values;
        }
    }
}
