/*
 * Record response for user settings. Its data type holds timezone, start page, transaction default
 * and receipt preferences as strings and flags.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorUserSettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorUserSettingsRecordDataDto Data { get; set; }
    }

    public class GalnelorUserSettingsRecordDataDto
    {
        public string Timezone { get; set; }
        public string Initial_page { get; set; }
        public bool Display_open_batches_by_default { get; set; }
        public string Default_txn_type_on_new_txn { get; set; }
        public bool Hide_skip_sabbath { get; set; }
        public bool Send_receipt_by_default { get; set; }
        public string Ereceipt_allow_default { get; set; }
        public string Ereceipt_label_type { get; set; }
        /// <summary>
        /// Maps TermsAndConditions to the JSON key named by TermsAndConditionsDto.CurrentKey
        /// instead of to the property name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(TermsAndConditionsDto.CurrentKey)]
        public string TermsAndConditions { get; set; }
    }
}
