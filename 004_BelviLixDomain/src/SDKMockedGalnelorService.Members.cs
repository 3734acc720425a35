/*
 * Stands in for the settings service with fixed answers: each load and update returns a failed
 * result carrying one shared message, and both clear calls return true. No member reads its
 * argument or touches storage or the network, so a call gives the same answer every time and
 * nothing sent to an update is kept.
 */
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain
{
    /// <summary>
    /// The SDK keeps no settings records: every load and update answers that there are none, and
    /// clearing has nothing to clear.
    /// </summary>
    public partial class SDKMockedGalnelorService
    {
        /// <summary>
        /// Builds a new completed task for each call, typed to the caller's response, so every load
        /// and update shares one message while keeping its own result type.
        /// </summary>
        private static Task<ServiceResult<T>> NoSettings<T>() =>
            Task.FromResult(ServiceResult<T>.Failure(ServiceError.FromMessage("The SDK keeps no settings")));

        /// <summary>
        /// True because there is no local copy to remove; the answer comes back as an
        /// already-completed task.
        /// </summary>
        public Task<bool> ClearLoaclSettings() => Task.FromResult(true);

        /// <summary>
        /// settingType is ignored, so every type reports cleared.
        /// </summary>
        public Task<bool> ClearSettingsByType(SettingType settingType) => Task.FromResult(true);

        public Task<ServiceResult<GalnelorUserSettingsRecordResponse>> LoadUserSettings(GalnelorUserSettingsRecordOptions options) => NoSettings<GalnelorUserSettingsRecordResponse>();

        /// <summary>
        /// Updates fail like loads, so an edited user setting is not saved and a later load still
        /// reports no settings.
        /// </summary>
        public Task<ServiceResult<GalnelorUserSettingsRecordResponse>> UpdateUserSettings(GalnelorUserSettingsUpdateRecordOptions updateOptions) => NoSettings<GalnelorUserSettingsRecordResponse>();

        public Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> LoadPaymentSiteSettings(GalnelorPaymentSiteSettingsRecordOptions options) => NoSettings<GalnelorPaymentSiteSettingsRecordResponse>();

        /// <summary>
        /// The payment-site update fails, so its options are dropped.
        /// </summary>
        public Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> UpdatePaymentSiteSettings(GalnelorPaymentSiteSettingsUpdateRecordOptions updateOptions) => NoSettings<GalnelorPaymentSiteSettingsRecordResponse>();

        public Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> LoadSendPaymnetRequestManagement(GalnelorSendPaymentRequestManagementRecordOptions options) => NoSettings<GalnelorSendPaymentRequestManagementRecordResponse>();

        /// <summary>
        /// Payment-request management fails to load and to update alike.
        /// </summary>
        public Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> UpdateSendPaymentRequestManagement(GalnelorSendPaymentRequestManagementUpdateRecordOptions updateOptions) => NoSettings<GalnelorSendPaymentRequestManagementRecordResponse>();

        public Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> LoadDashboardSettings(GalnelorDashboardSettingsRecordOptions options) => NoSettings<GalnelorDashboardSettingsRecordResponse>();

        /// <summary>
        /// Dashboard settings get the same failure for load and update.
        /// </summary>
        public Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> UpdateDashboardSettings(GalnelorDashboardSettingsUpdateRecordOptions updateOptions) => NoSettings<GalnelorDashboardSettingsRecordResponse>();

        public Task<ServiceResult<GalnelorNotificationsRecordResponse>> LoadNotifications(GalnelorNotificationRecordOptions options) => NoSettings<GalnelorNotificationsRecordResponse>();

        /// <summary>
        /// Notification changes are not kept; the update fails with the shared message.
        /// </summary>
        public Task<ServiceResult<GalnelorNotificationsRecordResponse>> UpdateNotifications(GalnelorNotificationsUpdateRecordOptions updateOptions) => NoSettings<GalnelorNotificationsRecordResponse>();

        public Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> LoadPortalFlags(GalnelorPortalFlagsRecordOptions options) => NoSettings<GalnelorPortalFlagsRecordResponse>();

        /// <summary>
        /// Portal flags fail to load and to update, so no flag value comes from here.
        /// </summary>
        public Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> UpdatePortalFlags(GalnelorPortalFlagsUpdateRecordOptions updateOptions) => NoSettings<GalnelorPortalFlagsRecordResponse>();

        public Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> LoadRecurringSchedulesSettings(GalnelorRecurringSchedulesRecordOptions options) => NoSettings<GalnelorRecurringSchedulesRecordResponse>();

        /// <summary>
        /// A recurring-schedules update fails, and so does the load above, so no schedule settings
        /// record is returned.
        /// </summary>
        public Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> UpdateRecurringSchedulesSettings(GalnelorRecurringSchedulesUpdateRecordOptions updateOptions) => NoSettings<GalnelorRecurringSchedulesRecordResponse>();

        public Task<ServiceResult<GalnelorMFASettingsRecordResponse>> LoadMFASettings(GalnelorMFASettingsRecordOptions options) => NoSettings<GalnelorMFASettingsRecordResponse>();

        /// <summary>
        /// The MFA settings update fails, so a changed MFA choice cannot be saved through this
        /// service.
        /// </summary>
        public Task<ServiceResult<GalnelorMFASettingsRecordResponse>> UpdateMFASettings(GalnelorMFASettingsUpdateRecordOptions updateOptions) => NoSettings<GalnelorMFASettingsRecordResponse>();

        /// <summary>
        /// Convenience fees, sales tax and tip, here and below, fail to load and to update, so no
        /// stored fee, tax or tip value comes from this service.
        /// </summary>
        public Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> LoadConvenienceFees(GalnelorConvenienceFeesRecordOptions options) => NoSettings<GalnelorConvenienceFeesRecordResponse>();

        public Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> UpdateConvenienceFees(GalnelorConvenienceFeesUpdateRecordOptions updateOptions) => NoSettings<GalnelorConvenienceFeesRecordResponse>();

        public Task<ServiceResult<GalnelorSalesTaxRecordResponse>> LoadSalesTax(GalnelorSalesTaxRecordOptions options) => NoSettings<GalnelorSalesTaxRecordResponse>();

        public Task<ServiceResult<GalnelorSalesTaxRecordResponse>> UpdateSalesTax(GalnelorSalesTaxUpdateRecordOptions updateOptions) => NoSettings<GalnelorSalesTaxRecordResponse>();

        public Task<ServiceResult<GalnelorTipRecordResponse>> LoadTip(GalnelorTipRecordOptions options) => NoSettings<GalnelorTipRecordResponse>();

        public Task<ServiceResult<GalnelorTipRecordResponse>> UpdateTip(GalnelorTipUpdateRecordOptions updateOptions) => NoSettings<GalnelorTipRecordResponse>();

        /// <summary>
        /// Device configuration and recurring-report defaults have a load and no update.
        /// </summary>
        public Task<ServiceResult<GalnelorDeviceConfigurationRecordResponse>> LoadDeviceConfiguration(GalnelorDeviceConfigurationRecordOptions options) => NoSettings<GalnelorDeviceConfigurationRecordResponse>();

        public Task<ServiceResult<GalnelorRecurringReportDefaultValuesRecordResponse>> LoadRecurringReportDefaultValues(GalnelorRecurringReportDefaultValuesRecordOptions options) => NoSettings<GalnelorRecurringReportDefaultValuesRecordResponse>();

        /// <summary>
        /// Required fields and custom labels use response types without the Galnelor prefix but
        /// fail with the same message.
        /// </summary>
        public Task<ServiceResult<TransactionRequiredFieldsRecordResponse>> LoadTransactionRequiredFields(GalnelorTransactionRequiredFieldsOptions options) => NoSettings<TransactionRequiredFieldsRecordResponse>();

        public Task<ServiceResult<TransactionCustomLabelsRecordResponse>> LoadTransactionCustomLabels(GalnelorTransactionCustomLabelsOptions options) => NoSettings<TransactionCustomLabelsRecordResponse>();
    }
}
