/*
 * Loads and saves the user's grouped settings records: user, payment site, payment request
 * management, dashboard, notifications, portal flags, recurring schedules, MFA, convenience fees
 * and sales tax, plus a save-only tip record. Each pair has the same shape: Load returns the
 * record data in a service result, and the matching Save takes that data type and returns a record
 * response wrapped the same way. The RequireUpdatedTerms flag and SkipTerms handle the
 * terms-acceptance state alongside these records.
 */
using BelviLix.Domain.Services;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface ISettingService
    {
        /// <summary>
        /// Each Load returns the same data type its Save expects, so a caller can load a record,
        /// edit it and save that object back.
        /// </summary>
        Task<ServiceResult<GalnelorUserSettingRecordData>> LoadUserSettings();

        Task<ServiceResult<GalnelorUserSettingsRecordResponse>> SaveUserSettings(GalnelorUserSettingRecordData recordData);

        Task<ServiceResult<GalnelorPaymentSiteSettingRecordData>> LoadPaymentSiteSettings();

        Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> SavePaymentSiteSettings(GalnelorPaymentSiteSettingRecordData recordData);

        Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordData>> LoadSendPaymentRequestManagement();

        Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> SaveSendPaymentRequestManagement(GalnelorSendPaymentRequestManagementRecordData recordData);

        Task<ServiceResult<GalnelorDashboardSettingRecordData>> LoadDashboardSettings();

        Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> SaveDashboardSettings(GalnelorDashboardSettingRecordData recordData);

        Task<ServiceResult<GalnelorNotificationsRecordData>> LoadNotifications();

        Task<ServiceResult<GalnelorNotificationsRecordResponse>> SaveNotifications(GalnelorNotificationsRecordData recordData);

        Task<ServiceResult<GalnelorPortalFlagsRecordData>> LoadPortalFlags();

        Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> SavePortalFlags(GalnelorPortalFlagsRecordData recordData);

        Task<ServiceResult<GalnelorRecurringSchedulesRecordData>> LoadRecurringSchedulesSettings();

        Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> SaveRecurringSchedulesSettings(GalnelorRecurringSchedulesRecordData recordData);

        Task<ServiceResult<GalnelorMFASettingsRecordData>> LoadMFASettings();

        Task<ServiceResult<GalnelorMFASettingsRecordResponse>> SaveMFASettings(GalnelorMFASettingsRecordData recordData);

        Task<ServiceResult<GalnelorConvenienceFeesRecordData>> LoadConvenienceFees();

        Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> SaveConvenienceFees(GalnelorConvenienceFeesRecordData recordData);
       
        Task<ServiceResult<GalnelorSalesTaxRecordData>> LoadSalesTax();

        Task<ServiceResult<GalnelorSalesTaxRecordResponse>> SaveSalesTax(GalnelorSalesTaxRecordData recordData);

        /// <summary>
        /// Tips have only a save call here; this contract has no matching load.
        /// </summary>
        Task<ServiceResult<GalnelorTipRecordResponse>> SaveTipSettingAsync(GalnelorTipRecordData recordData);

        /// <summary>
        /// Whether the user is still to accept the current terms; accepting or skipping them clears it.
        /// </summary>
        bool RequireUpdatedTerms { get; set; }

        /// <summary>
        /// Synchronous, unlike the record calls, and returns nothing.
        /// </summary>
        void SkipTerms();
    }
}
