/*
 * Record response for portal flags. Data holds seven booleans covering receipts, copies,
 * duplicates, split-pay columns, amount adjustment and SMS receipts.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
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
        /// <summary>
        /// Allow_sms_receipt and Send_sms_receipt are separate flags, so one can be on without the
        /// other.
        /// </summary>
        public bool Allow_sms_receipt { get; set; }
        public bool Send_sms_receipt { get; set; }
    }
}
