/*
 * Fetches and stores merchant and user settings through the galnelor service, turning its
 * responses into ServiceResult values. Each settings area first gets a scope key. Merchant-level
 * areas await the principal id and pass it as a string, while user-level areas (user, dashboard,
 * notifications, MFA) use the persisted user email, which is read synchronously. Load methods
 * unwrap a two-layer response: first whether the call succeeded, then a Result code. Save methods
 * return the service's response untouched. Loading user settings also persists the timezone and
 * the first screen.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public partial class SettingService : ISettingService, ISettingLoaderService
    {
        /// <summary>
        /// Injected once and never reassigned: principalService supplies the merchant key,
        /// userService the email key, and the timezone and first-page services are only written to
        /// by LoadUserSettings.
        /// </summary>
        private readonly ITimezoneService timezoneService;
        private readonly IGalnelorService galnelorService;
        private readonly IUserService userService;
        private readonly IPrincipalService principalService;
        private readonly IFirstPageService firstPageService;

        /// <summary>
        /// Dependencies are stored without null checks, so a missing one shows up only when a
        /// method that uses it runs.
        /// </summary>
        public SettingService(IUserService userService, IGalnelorService galnelorService, ITimezoneService timezoneService, IPrincipalService principalService, IFirstPageService firstPageService)
        {
            this.userService = userService;
            this.galnelorService = galnelorService;
            this.timezoneService = timezoneService;
            this.principalService = principalService;
            this.firstPageService = firstPageService;
        }

        /// <summary>
        /// Mapping shared by every Load method here: a failed call keeps the outer ErrorMessage; a
        /// successful call whose Data.Result is exactly "S" returns the inner Data; any other code,
        /// null included, fails with null data and the response's own Error text.
        /// </summary>
        public async Task<ServiceResult<GalnelorPaymentSiteSettingRecordData>> LoadPaymentSiteSettings()
        {
            // Merchant-scoped request: the principal id's Value is converted to a string to build
            // the options, and every merchant-level method here keys its request the same way.
            var merchatId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorPaymentSiteSettingsRecordOptions(merchatId.Value.ToString());
            var result = await this.galnelorService.LoadPaymentSiteSettings(options);

            // Data is only read once IsSuccess holds, so a failed call never touches result.Data.
            if (result.IsSuccess)
            {
                // The comparison is ordinal and case-sensitive, so "s" or "S " counts as a
                // failure.
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorPaymentSiteSettingRecordData>.Success(result.Data.Data);
                }
                else
                {
                    // The service answered but reported a problem, so its Error text is surfaced
                    // with null data.
                    return ServiceResult<GalnelorPaymentSiteSettingRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                // The call itself failed, and result.ErrorMessage is forwarded as the only detail.
                return ServiceResult<GalnelorPaymentSiteSettingRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Same mapping and merchant keying as LoadPaymentSiteSettings, applied to
        /// send-payment-request management.
        /// </summary>
        public async Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordData>> LoadSendPaymentRequestManagement()
        {
            var merchatId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorSendPaymentRequestManagementRecordOptions(merchatId.Value.ToString());
            // SaveSendPaymentRequestManagement builds its update options from the same principal
            // id string.
            var result = await this.galnelorService.LoadSendPaymnetRequestManagement(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorSendPaymentRequestManagementRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorSendPaymentRequestManagementRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorSendPaymentRequestManagementRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Save counterpart: wraps recordData in update options keyed like the matching Load, then
        /// returns the service response unchanged with no Result code check, so callers read
        /// success from the response itself.
        /// </summary>
        public async Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> SaveSendPaymentRequestManagement(GalnelorSendPaymentRequestManagementRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorSendPaymentRequestManagementUpdateRecordOptions(merchantId.Value.ToString());
            // The record is attached after construction and is not validated here.
            options.Data = recordData;

            return await this.galnelorService.UpdateSendPaymentRequestManagement(options);
        }

        /// <summary>
        /// User-scoped load keyed by the persisted email. On an "S" result it persists the timezone
        /// and then the initial page before returning the data; on any failure neither is
        /// persisted.
        /// </summary>
        public async Task<ServiceResult<GalnelorUserSettingRecordData>> LoadUserSettings()
        {
            // GetPersistedUserEmail is synchronous, and its value, whatever it is, goes straight
            // into the options.
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorUserSettingsRecordOptions(userEmail);
            // A failed call here leaves the persisted timezone and first screen untouched.
            var result = await this.galnelorService.LoadUserSettings(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    // Each write is awaited in turn before the success result is built, so an
                    // exception from either reaches the caller instead of the loaded settings.
                    await this.timezoneService.PersistUserTimezone(result.Data.Data.Timezone);
                    // InitialPage from the response is persisted as the first screen, right after
                    // the timezone.
                    await this.firstPageService.PersistFirstScreen(result.Data.Data.InitialPage);
                    // The data returned is read from the same result.Data.Data that supplied the
                    // persisted values.
                    return ServiceResult<GalnelorUserSettingRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorUserSettingRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorUserSettingRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Saves payment site settings under the merchant key; nothing in this class is updated
        /// afterwards, so a later LoadPaymentSiteSettings fetches again.
        /// </summary>
        public async Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> SavePaymentSiteSettings(GalnelorPaymentSiteSettingRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorPaymentSiteSettingsUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdatePaymentSiteSettings(options);
        }

        /// <summary>
        /// User-keyed save. Unlike LoadUserSettings it does not persist the timezone or first
        /// screen, so those keep their last loaded values until LoadUserSettings runs again.
        /// </summary>
        public async Task<ServiceResult<GalnelorUserSettingsRecordResponse>> SaveUserSettings(GalnelorUserSettingRecordData recordData)
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorUserSettingsUpdateRecordOptions(userEmail);
            options.Data = recordData;

            return await this.galnelorService.UpdateUserSettings(options);
        }

        /// <summary>
        /// Dashboard settings are keyed by user email, not by merchant, and use the standard
        /// mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorDashboardSettingRecordData>> LoadDashboardSettings()
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorDashboardSettingsRecordOptions(userEmail);
            var result = await this.galnelorService.LoadDashboardSettings(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorDashboardSettingRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorDashboardSettingRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorDashboardSettingRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Email-keyed save mirroring LoadDashboardSettings; the response is returned as received.
        /// </summary>
        public async Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> SaveDashboardSettings(GalnelorDashboardSettingRecordData recordData)
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorDashboardSettingsUpdateRecordOptions(userEmail);
            options.Data = recordData;

            return await this.galnelorService.UpdateDashboardSettings(options);
        }

        /// <summary>
        /// Notifications use the user-email key and the standard Result mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorNotificationsRecordData>> LoadNotifications()
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorNotificationRecordOptions(userEmail);
            var result = await this.galnelorService.LoadNotifications(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorNotificationsRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorNotificationsRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorNotificationsRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Email-keyed save for notifications, with the response passed through.
        /// </summary>
        public async Task<ServiceResult<GalnelorNotificationsRecordResponse>> SaveNotifications(GalnelorNotificationsRecordData recordData)
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorNotificationsUpdateRecordOptions(userEmail);
            options.Data = recordData;

            return await this.galnelorService.UpdateNotifications(options);
        }

        /// <summary>
        /// Portal flags belong to the merchant, so the principal id is the key.
        /// </summary>
        public async Task<ServiceResult<GalnelorPortalFlagsRecordData>> LoadPortalFlags()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorPortalFlagsRecordOptions(merchantId.Value.ToString());
            // The portal-flag options take the id string in their constructor, and no other fields
            // are set for a load.
            var result = await this.galnelorService.LoadPortalFlags(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorPortalFlagsRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorPortalFlagsRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorPortalFlagsRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// The id is awaited before the options exist, so the update is only sent once a key is
        /// available.
        /// </summary>
        public async Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> SavePortalFlags(GalnelorPortalFlagsRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorPortalFlagsUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdatePortalFlags(options);
        }

        /// <summary>
        /// Recurring schedule settings use merchant keying and the standard mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorRecurringSchedulesRecordData>> LoadRecurringSchedulesSettings()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorRecurringSchedulesRecordOptions(merchantId.Value.ToString());
            // The merchant id string is the only input the recurring schedules request carries.
            var result = await this.galnelorService.LoadRecurringSchedulesSettings(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorRecurringSchedulesRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorRecurringSchedulesRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorRecurringSchedulesRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Merchant-keyed save of recurring schedule settings, with the response returned
        /// unchanged.
        /// </summary>
        public async Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> SaveRecurringSchedulesSettings(GalnelorRecurringSchedulesRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorRecurringSchedulesUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdateRecurringSchedulesSettings(options);
        }

        /// <summary>
        /// MFA settings are keyed by user email with the standard mapping, and the merchant id
        /// plays no part.
        /// </summary>
        public async Task<ServiceResult<GalnelorMFASettingsRecordData>> LoadMFASettings()
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorMFASettingsRecordOptions(userEmail);
            // LoadMFASettings and SaveMFASettings both read the email at call time, so they follow
            // whichever user is persisted at that moment.
            var result = await this.galnelorService.LoadMFASettings(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorMFASettingsRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorMFASettingsRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorMFASettingsRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Email-keyed MFA save; the response is passed through without a Result check.
        /// </summary>
        public async Task<ServiceResult<GalnelorMFASettingsRecordResponse>> SaveMFASettings(GalnelorMFASettingsRecordData recordData)
        {
            var userEmail = this.userService.GetPersistedUserEmail();
            var options = new GalnelorMFASettingsUpdateRecordOptions(userEmail);
            options.Data = recordData;

            return await this.galnelorService.UpdateMFASettings(options);
        }

        /// <summary>
        /// Convenience fees are merchant-level and use the standard mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorConvenienceFeesRecordData>> LoadConvenienceFees()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorConvenienceFeesRecordOptions(merchantId.Value.ToString());
            var result = await this.galnelorService.LoadConvenienceFees(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorConvenienceFeesRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorConvenienceFeesRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorConvenienceFeesRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Merchant-keyed save of convenience fees.
        /// </summary>
        public async Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> SaveConvenienceFees(GalnelorConvenienceFeesRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorConvenienceFeesUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdateConvenienceFees(options);
        }

        /// <summary>
        /// Sales tax settings are loaded per merchant with the standard mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorSalesTaxRecordData>> LoadSalesTax()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorSalesTaxRecordOptions(merchantId.Value.ToString());
            // Any code other than "S" from the sales tax call, an empty string included, becomes a
            // failure carrying its Error text.
            var result = await this.galnelorService.LoadSalesTax(options);

            if (result.IsSuccess)
            {
                if (result.Data.Result == "S")
                {
                    return ServiceResult<GalnelorSalesTaxRecordData>.Success(result.Data.Data);
                }
                else
                {
                    return ServiceResult<GalnelorSalesTaxRecordData>.Failure(null, result.Data.Error);
                }
            }
            else
            {
                return ServiceResult<GalnelorSalesTaxRecordData>.Failure(result.ErrorMessage);
            }
        }

        /// <summary>
        /// Merchant-keyed save of sales tax settings, with the response returned as received.
        /// </summary>
        public async Task<ServiceResult<GalnelorSalesTaxRecordResponse>> SaveSalesTax(GalnelorSalesTaxRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorSalesTaxUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdateSalesTax(options);
        }

        /// <summary>
        /// Compact form of the same mapping: the conditional returns the inner data on "S" or the
        /// response's Error otherwise, and the trailing return covers a failed call. The remaining
        /// loads use this shape.
        /// </summary>
        public async Task<ServiceResult<GalnelorTipRecordData>> LoadTip()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            // Options are built inline and passed straight to the call; the behavior matches the
            // longer form.
            var result = await this.galnelorService.LoadTip(new GalnelorTipRecordOptions(merchantId.Value.ToString()));

            if (result.IsSuccess)
            {
                return result.Data.Result == "S"
                    ? ServiceResult<GalnelorTipRecordData>.Success(result.Data.Data)
                    : ServiceResult<GalnelorTipRecordData>.Failure(null, result.Data.Error);
            }
            // Reached only when IsSuccess is false.
            return ServiceResult<GalnelorTipRecordData>.Failure(result.ErrorMessage);
        }

        /// <summary>
        /// Despite the Async suffix, this behaves like the other saves: a merchant-keyed update
        /// whose response is passed through.
        /// </summary>
        public async Task<ServiceResult<GalnelorTipRecordResponse>> SaveTipSettingAsync(GalnelorTipRecordData recordData)
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var options = new GalnelorTipUpdateRecordOptions(merchantId.Value.ToString());
            options.Data = recordData;

            return await this.galnelorService.UpdateTip(options);
        }

        /// <summary>
        /// Device configuration is loaded per merchant using the compact mapping.
        /// </summary>
        public async Task<ServiceResult<GalnelorDeviceConfigurationRecordData>> LoadDeviceConfiguration()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            // The device configuration options receive the merchant id string as their only
            // constructor argument.
            var result = await this.galnelorService.LoadDeviceConfiguration(new GalnelorDeviceConfigurationRecordOptions(merchantId.Value.ToString()));

            if (result.IsSuccess)
            {
                return result.Data.Result == "S"
                    ? ServiceResult<GalnelorDeviceConfigurationRecordData>.Success(result.Data.Data)
                    : ServiceResult<GalnelorDeviceConfigurationRecordData>.Failure(null, result.Data.Error);
            }
            return ServiceResult<GalnelorDeviceConfigurationRecordData>.Failure(result.ErrorMessage);
        }

        /// <summary>
        /// Loads default values for recurring reports, keyed by merchant.
        /// </summary>
        public async Task<ServiceResult<GalnelorRecurringReportDefaultValuesRecordData>> LoadRecurringReportDefaultValues()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var result = await this.galnelorService.LoadRecurringReportDefaultValues(new GalnelorRecurringReportDefaultValuesRecordOptions(merchantId.Value.ToString()));

            if (result.IsSuccess)
            {
                return result.Data.Result == "S"
                    ? ServiceResult<GalnelorRecurringReportDefaultValuesRecordData>.Success(result.Data.Data)
                    : ServiceResult<GalnelorRecurringReportDefaultValuesRecordData>.Failure(null, result.Data.Error);
            }
            return ServiceResult<GalnelorRecurringReportDefaultValuesRecordData>.Failure(result.ErrorMessage);
        }

        /// <summary>
        /// result.Data.Data is returned directly, so the service's response already carries
        /// LoadTransactionRequiredFieldsData with no conversion step.
        /// </summary>
        public async Task<ServiceResult<LoadTransactionRequiredFieldsData>> LoadTransactionRequiredFields()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var result = await this.galnelorService.LoadTransactionRequiredFields(new GalnelorTransactionRequiredFieldsOptions(merchantId.Value.ToString()));

            if (result.IsSuccess)
            {
                return result.Data.Result == "S"
                    ? ServiceResult<LoadTransactionRequiredFieldsData>.Success(result.Data.Data)
                    : ServiceResult<LoadTransactionRequiredFieldsData>.Failure(null, result.Data.Error);
            }
            return ServiceResult<LoadTransactionRequiredFieldsData>.Failure(result.ErrorMessage);
        }

        /// <summary>
        /// Same shape for custom transaction labels: merchant key, compact mapping, and inner data
        /// returned as-is.
        /// </summary>
        public async Task<ServiceResult<LoadTransactionCustomLabelsData>> LoadTransactionCustomLabels()
        {
            var merchantId = await this.principalService.GetPrincipalIdAsync();
            var result = await this.galnelorService.LoadTransactionCustomLabels(new GalnelorTransactionCustomLabelsOptions(merchantId.Value.ToString()));

            if (result.IsSuccess)
            {
                return result.Data.Result == "S"
                    ? ServiceResult<LoadTransactionCustomLabelsData>.Success(result.Data.Data)
                    : ServiceResult<LoadTransactionCustomLabelsData>.Failure(null, result.Data.Error);
            }
            return ServiceResult<LoadTransactionCustomLabelsData>.Failure(result.ErrorMessage);
        }
    }
}
