/*
 * Loads and updates the account's settings records, one kind per SettingType member, with each
 * call returning a ServiceResult that wraps that kind's record response. Load methods take record
 * options, and update methods take matching update options. Eleven kinds have both a load and an
 * update. Device configuration, recurring report defaults, transaction required fields and custom
 * labels can only be loaded here. Two clear methods drop locally kept settings, either all at once
 * or one kind at a time.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IGalnelorService
    {
        /// <summary>
        /// Clears every locally kept kind at once, and the bool reports success.
        /// </summary>
        Task<bool> ClearLoaclSettings();

        /// <summary>
        /// Clears one kind, picked by the same SettingType value that records expose through
        /// IGalnelorRecordBaseOption.
        /// </summary>
        Task<bool> ClearSettingsByType(SettingType settingType);

        Task<ServiceResult<GalnelorUserSettingsRecordResponse>> LoadUserSettings(GalnelorUserSettingsRecordOptions options);

        /// <summary>
        /// An update returns the same response type as its load, so one handler can read the result
        /// of either call.
        /// </summary>
        Task<ServiceResult<GalnelorUserSettingsRecordResponse>> UpdateUserSettings(GalnelorUserSettingsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> LoadPaymentSiteSettings(GalnelorPaymentSiteSettingsRecordOptions options);

        Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> UpdatePaymentSiteSettings(GalnelorPaymentSiteSettingsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> LoadSendPaymnetRequestManagement(GalnelorSendPaymentRequestManagementRecordOptions options);

        Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> UpdateSendPaymentRequestManagement(GalnelorSendPaymentRequestManagementUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> LoadDashboardSettings(GalnelorDashboardSettingsRecordOptions options);

        Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> UpdateDashboardSettings(GalnelorDashboardSettingsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorNotificationsRecordResponse>> LoadNotifications(GalnelorNotificationRecordOptions options);

        Task<ServiceResult<GalnelorNotificationsRecordResponse>> UpdateNotifications(GalnelorNotificationsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> LoadPortalFlags(GalnelorPortalFlagsRecordOptions options);

        Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> UpdatePortalFlags(GalnelorPortalFlagsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> LoadRecurringSchedulesSettings(GalnelorRecurringSchedulesRecordOptions options);

        Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> UpdateRecurringSchedulesSettings(GalnelorRecurringSchedulesUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorMFASettingsRecordResponse>> LoadMFASettings(GalnelorMFASettingsRecordOptions options);

        Task<ServiceResult<GalnelorMFASettingsRecordResponse>> UpdateMFASettings(GalnelorMFASettingsUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> LoadConvenienceFees(GalnelorConvenienceFeesRecordOptions options);

        Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> UpdateConvenienceFees(GalnelorConvenienceFeesUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorSalesTaxRecordResponse>> LoadSalesTax(GalnelorSalesTaxRecordOptions options);

        Task<ServiceResult<GalnelorSalesTaxRecordResponse>> UpdateSalesTax(GalnelorSalesTaxUpdateRecordOptions updateOptions);

        Task<ServiceResult<GalnelorTipRecordResponse>> LoadTip(GalnelorTipRecordOptions options);

        Task<ServiceResult<GalnelorTipRecordResponse>> UpdateTip(GalnelorTipUpdateRecordOptions updateOptions);

        /// <summary>
        /// From here on each kind has a load method only, so these records cannot be changed
        /// through this interface.
        /// </summary>
        Task<ServiceResult<GalnelorDeviceConfigurationRecordResponse>> LoadDeviceConfiguration(GalnelorDeviceConfigurationRecordOptions options);

        Task<ServiceResult<GalnelorRecurringReportDefaultValuesRecordResponse>> LoadRecurringReportDefaultValues(GalnelorRecurringReportDefaultValuesRecordOptions options);

        /// <summary>
        /// These two use response types without the Galnelor prefix and option types without Record
        /// in their names, unlike the rest.
        /// </summary>
        Task<ServiceResult<TransactionRequiredFieldsRecordResponse>> LoadTransactionRequiredFields(GalnelorTransactionRequiredFieldsOptions options);

        Task<ServiceResult<TransactionCustomLabelsRecordResponse>> LoadTransactionCustomLabels(GalnelorTransactionCustomLabelsOptions options);

    }
}
