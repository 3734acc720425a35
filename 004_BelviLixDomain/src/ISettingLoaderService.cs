/*
 * Contract for loading each group of settings asynchronously; each call returns one settings
 * record wrapped in a ServiceResult, and a further call saves the user record with the terms
 * accepted. The loads take no arguments, so which user or site they read is decided by the
 * implementing service, and the contract imposes no order among them. Because the interface is
 * partial, more members can be declared in other parts of it.
 */
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    public partial interface ISettingLoaderService
    {
        Task<ServiceResult<GalnelorUserSettingRecordData>> LoadUserSettings();
        Task<ServiceResult<GalnelorPaymentSiteSettingRecordData>> LoadPaymentSiteSettings();
        Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordData>> LoadSendPaymentRequestManagement();
        Task<ServiceResult<GalnelorMFASettingsRecordData>> LoadMFASettings();
        Task<ServiceResult<GalnelorRecurringSchedulesRecordData>> LoadRecurringSchedulesSettings();
        Task<ServiceResult<GalnelorNotificationsRecordData>> LoadNotifications();
        Task<ServiceResult<GalnelorDashboardSettingRecordData>> LoadDashboardSettings();
        Task<ServiceResult<GalnelorPortalFlagsRecordData>> LoadPortalFlags();
        Task<ServiceResult<GalnelorConvenienceFeesRecordData>> LoadConvenienceFees();
        Task<ServiceResult<GalnelorSalesTaxRecordData>> LoadSalesTax();
        Task<ServiceResult<GalnelorDeviceConfigurationRecordData>> LoadDeviceConfiguration();
        Task<ServiceResult<GalnelorTipRecordData>> LoadTip();
        /// <summary>
        /// Unlike the other loads, required fields and custom labels come back as Load*Data types,
        /// not as Galnelor record data.
        /// </summary>
        Task<ServiceResult<LoadTransactionRequiredFieldsData>> LoadTransactionRequiredFields();
        Task<ServiceResult<LoadTransactionCustomLabelsData>> LoadTransactionCustomLabels();
        Task<ServiceResult<GalnelorRecurringReportDefaultValuesRecordData>> LoadRecurringReportDefaultValues();

        /// <summary>
        /// Saves the user's record with the current terms marked accepted.
        /// </summary>
        Task<ServiceResult<GalnelorUserSettingsRecordResponse>> UpsertTermsAndConditions(GalnelorUserSettingRecordData userSettings);
    }
}
