/*
 * Defines the objects that System.Text.Json fills from record responses. Each response class
 * extends a shared base that adds the record's revision numbers, and holds one Data object whose
 * properties mirror the fields of that kind of record. The classes hold no logic. Only one
 * property overrides its JSON key, and one constant gives a value to compare a setting against.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Common
{
    public class GalnelorRecordBaseResponseDto : BaseResponse
    {
        static string ItemDoesNotExistGalnelorErrorMessage;
        /// <summary>
        /// Nullable, so a response without this key leaves it null instead of 0, which keeps "no
        /// revision given" apart from revision zero; NewRevision follows the same rule.
        /// </summary>
        public int? Revision { get; set; }
        public int? NewRevision { get; set; }
    }
    public class GalnelorUserSettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        /// <summary>
        /// Stays null when the JSON has no such key or sends null for it, so readers must check it
        /// before touching its properties.
        /// </summary>
        public GalnelorUserSettingsRecordDataDto Data { get; set; }
    }
    public class GalnelorUserSettingsRecordDataDto
    {
        /// <summary>
        /// A const field is not serialized, so it never appears in the JSON; it is the literal to
        /// compare default_payment_type against.
        /// </summary>
        public const string default_payment_type_CheckValue = "check";
        public string Timezone { get; set; }
        public string Initial_page { get; set; }
        public bool Display_open_batches_by_default { get; set; }
        public string Default_txn_type_on_new_txn { get; set; }
        public bool Hide_skip_sabbath { get; set; }
        public bool Send_receipt_by_default { get; set; }
        public string default_payment_type { get; set; }
        public bool Transactions_view_as_grid { get; set; }
        /// <summary>
        /// The attribute binds this property to that exact JSON key, so renaming the C# property
        /// leaves the wire format alone, while editing the string breaks reading and writing of
        /// this value.
        /// </summary>
        [JsonPropertyName("8_dot_7_dot_19_dot_merchant")]
        public string TermsAndConditions { get; set; }
    }
    public class GalnelorPaymentSiteSettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorPaymentSiteSettingsRecordDataDto Data { get; set; }
    }
    public class GalnelorPaymentSiteSettingsRecordDataDto
    {
        public string Name { get; set; }
        public string Previously_generated_link { get; set; }
    }
    public class GalnelorSendPaymentRequestManagementRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorSendPaymentRequestManagementRecordDataDto Data { get; set; }
    }
    public class GalnelorSendPaymentRequestManagementRecordDataDto
    {
        public string Content { get; set; }
        public string Subject { get; set; }
    }
    public class GalnelorDashboardSettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorDashboardSettingsRecordDataDto Data { get; set; }
    }
    public class GalnelorDashboardSettingsRecordDataDto
    {
        public string Date { get; set; }
    }
    public class GalnelorNotificationsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorNotificationsRecordDataDto Data { get; set; }
    }
    public class GalnelorNotificationsRecordDataDto
    {
        public bool account_updater { get; set; }
        public bool phone_pay_free { get; set; }
        public bool covid_19 { get; set; }
    }
    public class GalnelorPortalFlagsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorPortalFlagsRecordDataDto Data { get; set; }
    }
    public class GalnelorPortalFlagsRecordDataDto
    {
        public bool Send_receipt { get; set; }
        public bool Send_copy { get; set; }
        public bool Allow_duplicate { get; set; }
        public bool Display_split_pay_columns { get; set; }
        public bool Allow_adjust_amount { get; set; }
        public bool Enable_sms_requests { get; set; }
        public bool Allow_sms_receipt { get; set; }
        public bool Send_sms_receipt { get; set; }
    }
    public class GalnelorRecurringSchedulesRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorRecurringSchedulesRecordDataDto Data { get; set; }
    }
    public class GalnelorRecurringSchedulesRecordDataDto
    {
        public bool Set_new_card_as_default { get; set; }
        public bool Allow_initial_transaction_to_decline { get; set; }
        /// <summary>
        /// Both retry counts are int, so a fractional or out-of-range JSON number makes
        /// deserialization throw rather than round, and a missing key leaves 0.
        /// </summary>
        public int Days_between_retries { get; set; }
        public int Failed_transaction_retry_times { get; set; }
        public string After_max_retries_action { get; set; }
    }
    public class GalnelorMFASettingsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorMFASettingsRecordDataDto Data { get; set; }
    }
    public class GalnelorMFASettingsRecordDataDto
    {
        public bool Enable_software_mfa { get; set; }
        public bool Phone_number_verified { get; set; }
    }
    public class GalnelorConvenienceFeesRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorConvenienceFeesRecordDataDto Data { get; set; }
    }
    public class GalnelorConvenienceFeesRecordDataDto
    {
        /// <summary>
        /// Card and ACH each carry a type string plus separate percentage and flat amounts as
        /// doubles; a missing amount reads as 0.0 and a missing type as null.
        /// </summary>
        public string Cc_type { get; set; }
        public double Cc_percentage_amount { get; set; }
        public double Cc_flat_amount { get; set; }
        public string Ach_type { get; set; }
        public double Ach_percentage_amount { get; set; }
        public double Ach_flat_amount { get; set; }
        public string Convenience_custom_key { get; set; }
        public string Original_custom_key { get; set; }
        /// <summary>
        /// Plain bools, so any flag absent from the JSON reads as false rather than unknown.
        /// </summary>
        public bool Enable_convenience_fee { get; set; }
        public bool Apply_to_reccuring_schedule { get; set; }
        public bool Allow_exclude { get; set; }
        public bool Convenience_before_sales { get; set; }
    }
    public class GalnelorSalesTaxRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        /// <summary>
        /// Follows the same pattern as the other responses: the revision numbers come from the
        /// base, and the record's fields come from this Data object.
        /// </summary>
        public GalnelorSalesTaxRecordDataDto Data { get; set; }
    }
}
