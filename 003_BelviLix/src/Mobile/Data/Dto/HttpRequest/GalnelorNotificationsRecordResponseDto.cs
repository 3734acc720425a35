/*
 * Record response for notification settings, with Data holding three boolean flags.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorNotificationsRecordResponseDto : GalnelorRecordBaseResponseDto
    {
        public GalnelorNotificationsRecordDataDto Data { get; set; }
    }

    /// <summary>
    /// Each flag is false on a new instance.
    /// </summary>
    public class GalnelorNotificationsRecordDataDto
    {
        public bool account_updater { get; set; }
        public bool phone_pay_free { get; set; }
        public bool covid_19 { get; set; }
    }
}
