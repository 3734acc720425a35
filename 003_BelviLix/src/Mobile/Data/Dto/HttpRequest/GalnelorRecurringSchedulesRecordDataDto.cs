/*
 * Recurring schedule settings data: two flags, the spacing and count of retries as integers, and
 * the action after the last retry as a string.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorRecurringSchedulesRecordDataDto
    {
        /// <summary>
        /// Boolean
        /// </summary>
        public bool Set_new_card_as_default { get; set; }
        /// <summary>
        /// Boolean
        /// </summary>
        public bool Allow_initial_transaction_to_decline { get; set; }
        public int Days_between_retries { get; set; }
        public int Failed_transaction_retry_times { get; set; }
        public string After_max_retries_action { get; set; }
    }
}
