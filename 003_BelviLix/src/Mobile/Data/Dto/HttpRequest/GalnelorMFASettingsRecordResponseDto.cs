/*
 * Record response for MFA settings: the base supplies the revision and result fields, and Data
 * carries the two flags.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorMFASettingsRecordResponseDto: GalnelorRecordBaseResponseDto
    {
        public GalnelorMFASettingsRecordDataDto Data { get; set; }
    }

    /// <summary>
    /// A new instance has both flags false.
    /// </summary>
    public class GalnelorMFASettingsRecordDataDto
    {
        /// <summary>
        /// Boolean
        /// </summary>
        public bool Enable_software_mfa { get; set; }
        /// <summary>
        /// Boolean
        /// </summary>
        public bool Phone_number_verified { get; set; }
    }
}
