/*
 * Keeps an in-memory cache of settings records, one per SettingType, and reads and writes those
 * records through a remote record service over HTTP POST. Each public Load method looks up its
 * SettingType in the Settings dictionary first and calls InternalLoadSettings only on a miss; that
 * method posts to the LoadRecord URL, turns the returned DTO into a domain record through
 * CreateRecordResponse or GetDefaultSettings, and caches the record. Each public Update method
 * passes its options to UpdateSettings, which sends two posts to the UpdateRecord URL. The first
 * post carries the cached revision, and the second carries the revision returned by the first.
 * When the server reports a stale revision, the code either clears the whole cache or reloads the
 * record and retries the update. The Load and Update paths report errors as a ServiceResult and do
 * not throw to the caller.
 */
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// A single instance serves every settings type, because all records share one dictionary keyed
    /// by SettingType. The generic helpers pick the concrete record type at run time by pattern
    /// matching on the DTO or options object.
    /// </summary>
    public class GalnelorService : IGalnelorService
    {
        /// <summary>
        /// This is the transport for all three kinds of request. Each call passes it a fresh header
        /// array from InitHeaders.
        /// </summary>
        private readonly IHttpService httpService;
        /// <summary>
        /// Receives exceptions caught in the private helpers and the exceptions thrown by the
        /// unregistered-type defaults in the factory switches.
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// These URLs are built once per instance, when the object is constructed, from the
        /// endpoint held in ApplicationSettings at that moment. A later change to that endpoint
        /// does not reach an existing instance.
        /// </summary>
        private readonly string LoadRecordUrl = ApplicationSettings.GalnelorEndpoint + "LoadRecord";
        private readonly string UpdateRecordUrl = ApplicationSettings.GalnelorEndpoint + "UpdateRecord";

        /// <summary>
        /// Holds the cache of the last good record per SettingType, stored as object and cast back
        /// on read. It stays null until the first save. Reads and writes in the helpers go through
        /// SettingLockObject.
        /// </summary>
        private Dictionary<SettingType, object> Settings;

        public GalnelorService(IHttpService httpService, ILogger logger)
        {
            this.httpService = httpService;
            this.logger = logger;
        }

        /// <summary>
        /// Builds a new array on every call, so a caller cannot change the headers used by another
        /// request. The values come from ApplicationSettings plus two fixed strings.
        /// </summary>
        private Headers[] InitHeaders()
        {
            Headers[] headers = {
                new Headers("authority", ApplicationSettings.GalnelorAuthority),
                new Headers("x-galnelor-api-version", ApplicationSettings.GalnelorMinorVersion),
                new Headers("x-galnelor-authorization-method", "NONE"),
                new Headers("authorization", "caas_portal")
            };
            return headers;
        }

        #region Load And Update Methods
        /// <summary>
        /// Called only after a successful load, a default load, or a successful update. Failed
        /// responses are never cached, so the next Load goes back to the server.
        /// </summary>
        private void SaveSettingsState(SettingType propertyName, object newResponse)
        {
            // The lock is static, so every instance of this service waits on the same lock even
            // though each instance has its own dictionary.
            lock (SettingLockObject)
            {
                // Creates the dictionary lazily. Until the first successful load or update,
                // lookups see null and report a cache miss.
                if (Settings == null)
                {
                    Settings = new Dictionary<SettingType, object>();
                }
                // The indexer replaces an existing entry for the same SettingType instead of
                // throwing. For example, a second successful load of the same type overwrites the
                // first record.
                Settings[propertyName] = newResponse;
            }
        }

        /// <summary>
        /// Returns default(T) both when nothing is cached and when the cached object is not a T.
        /// For the reference-type records used here that means null, which callers treat as a miss.
        /// </summary>
        private T GetSettingBySettingType<T>(SettingType settingType)
        {
            T result = default(T); ;
            object obj;
            lock (SettingLockObject)
            {
                // The type test lets a caller ask for a base type. UpdateSettings does this when
                // it reads the cached record as GalnelorRecordBaseResponse to get its Revision.
                if (Settings != null && Settings.TryGetValue(settingType, out obj) && obj is T _obj)
                {
                    result = _obj;
                }
                else
                {
                    result = default(T);
                }
            }
            return result;
        }

        /// <summary>
        /// Empties every cached type, not only one, and does not replace the dictionary.
        /// UpdateSettings calls this after a stale-revision reply to its first request, so every
        /// later Load goes back to the server. The method never awaits anything, so it finishes
        /// synchronously.
        /// </summary>
        public async Task<bool> ClearLoaclSettings()
        {
            if (Settings != null)
            {
                Settings.Clear();
            }
            return true;
        }

        /// <summary>
        /// Returns true when the type was not cached. Otherwise it returns the result of Remove.
        /// Either way, the next Load of that type goes to the server.
        /// </summary>
        public async Task<bool> ClearSettingsByType(SettingType settingType)
        {
            if (Settings != null && Settings.ContainsKey(settingType))
            {
                return Settings.Remove(settingType);
            }
            return true;
        }

        /// <summary>
        /// This cache-first pattern repeats in every Load method. A cached record returns at once
        /// with no network call. On a miss, the generic loader fetches the record and also caches
        /// it.
        /// </summary>
        public async Task<ServiceResult<GalnelorUserSettingsRecordResponse>> LoadUserSettings(GalnelorUserSettingsRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorUserSettingsRecordResponse>(options.SettingType);
                // A null result covers both "never loaded" and "cached under a different type", so
                // either case triggers a fetch.
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorUserSettingsRecordResponse>.Success(localRecord);
                }
                // The first type argument is the domain record returned to the caller. The second
                // is the DTO type the HTTP layer deserializes into. CreateRecordResponse maps the
                // second to the first.
                return await InternalLoadSettings<GalnelorUserSettingsRecordResponse, GalnelorUserSettingsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                // InternalLoadSettings catches its own exceptions, so this handler mostly sees
                // ones raised before the request. An example is reading SettingType from a null
                // options object.
                return ServiceResult<GalnelorUserSettingsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        /// <summary>
        /// Every Update wrapper passes three types: the options type that picks the factory case,
        /// the record type returned and cached, and the DTO type used only when a stale revision
        /// forces a reload.
        /// </summary>
        public async Task<ServiceResult<GalnelorUserSettingsRecordResponse>> UpdateUserSettings(GalnelorUserSettingsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorUserSettingsUpdateRecordOptions, GalnelorUserSettingsRecordResponse, GalnelorUserSettingsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow as LoadUserSettings, keyed by the SettingType carried in the
        /// options.
        /// </summary>
        public async Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> LoadPaymentSiteSettings(GalnelorPaymentSiteSettingsRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorPaymentSiteSettingsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorPaymentSiteSettingsRecordResponse, GalnelorPaymentSiteSettingsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorPaymentSiteSettingsRecordResponse>> UpdatePaymentSiteSettings(GalnelorPaymentSiteSettingsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorPaymentSiteSettingsUpdateRecordOptions, GalnelorPaymentSiteSettingsRecordResponse, GalnelorPaymentSiteSettingsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow. The cache key comes from options.SettingType, not from the
        /// method, so two option objects with the same SettingType share one entry.
        /// </summary>
        public async Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> LoadSendPaymnetRequestManagement(GalnelorSendPaymentRequestManagementRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorSendPaymentRequestManagementRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>.Success(localRecord);
                }

                return await InternalLoadSettings<GalnelorSendPaymentRequestManagementRecordResponse, GalnelorSendPaymentRequestManagementRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorSendPaymentRequestManagementRecordResponse>> UpdateSendPaymentRequestManagement(GalnelorSendPaymentRequestManagementUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorSendPaymentRequestManagementUpdateRecordOptions, GalnelorSendPaymentRequestManagementRecordResponse, GalnelorSendPaymentRequestManagementRecordResponseDto>(updateOptions);
        }
        /// <summary>
        /// Same cache-first flow, using the dashboard record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> LoadDashboardSettings(GalnelorDashboardSettingsRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorDashboardSettingsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorDashboardSettingsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorDashboardSettingsRecordResponse, GalnelorDashboardSettingsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorDashboardSettingsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorDashboardSettingsRecordResponse>> UpdateDashboardSettings(GalnelorDashboardSettingsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorDashboardSettingsUpdateRecordOptions, GalnelorDashboardSettingsRecordResponse, GalnelorDashboardSettingsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the notifications record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorNotificationsRecordResponse>> LoadNotifications(GalnelorNotificationRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorNotificationsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorNotificationsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorNotificationsRecordResponse, GalnelorNotificationsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorNotificationsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorNotificationsRecordResponse>> UpdateNotifications(GalnelorNotificationsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorNotificationsUpdateRecordOptions, GalnelorNotificationsRecordResponse, GalnelorNotificationsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the portal flags record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> LoadPortalFlags(GalnelorPortalFlagsRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorPortalFlagsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorPortalFlagsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorPortalFlagsRecordResponse, GalnelorPortalFlagsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorPortalFlagsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorPortalFlagsRecordResponse>> UpdatePortalFlags(GalnelorPortalFlagsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorPortalFlagsUpdateRecordOptions, GalnelorPortalFlagsRecordResponse, GalnelorPortalFlagsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the recurring schedules record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> LoadRecurringSchedulesSettings(GalnelorRecurringSchedulesRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorRecurringSchedulesRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorRecurringSchedulesRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorRecurringSchedulesRecordResponse, GalnelorRecurringSchedulesRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorRecurringSchedulesRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorRecurringSchedulesRecordResponse>> UpdateRecurringSchedulesSettings(GalnelorRecurringSchedulesUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorRecurringSchedulesUpdateRecordOptions, GalnelorRecurringSchedulesRecordResponse, GalnelorRecurringSchedulesRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the MFA settings record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorMFASettingsRecordResponse>> LoadMFASettings(GalnelorMFASettingsRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorMFASettingsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorMFASettingsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorMFASettingsRecordResponse, GalnelorMFASettingsRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorMFASettingsRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorMFASettingsRecordResponse>> UpdateMFASettings(GalnelorMFASettingsUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorMFASettingsUpdateRecordOptions, GalnelorMFASettingsRecordResponse, GalnelorMFASettingsRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the convenience fees record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> LoadConvenienceFees(GalnelorConvenienceFeesRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorConvenienceFeesRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorConvenienceFeesRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorConvenienceFeesRecordResponse, GalnelorConvenienceFeesRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorConvenienceFeesRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        public async Task<ServiceResult<GalnelorConvenienceFeesRecordResponse>> UpdateConvenienceFees(GalnelorConvenienceFeesUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorConvenienceFeesUpdateRecordOptions, GalnelorConvenienceFeesRecordResponse, GalnelorConvenienceFeesRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Same cache-first flow, using the sales tax record and DTO pair. The matching update is
        /// UpdateSalesTax further down.
        /// </summary>
        public async Task<ServiceResult<GalnelorSalesTaxRecordResponse>> LoadSalesTax(GalnelorSalesTaxRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorSalesTaxRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorSalesTaxRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorSalesTaxRecordResponse, GalnelorSalesTaxRecordResponseDto>(options);
            }
            catch (Exception e)
            {
                return ServiceResult<GalnelorSalesTaxRecordResponse>.Failure(null, "An error occurred. Please contact customer support"); // Not registering the inner exception
            }
        }

        /// <summary>
        /// Same cache-first flow. Here the catch discards the exception object entirely.
        /// </summary>
        public async Task<ServiceResult<GalnelorTipRecordResponse>> LoadTip(GalnelorTipRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorTipRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorTipRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorTipRecordResponse, GalnelorTipRecordResponseDto>(options);
            }
            catch (Exception)
            {
                return ServiceResult<GalnelorTipRecordResponse>.Failure(null, "An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// Same cache-first flow, using the device configuration record and DTO pair. The file has
        /// no matching update method for it.
        /// </summary>
        public async Task<ServiceResult<GalnelorDeviceConfigurationRecordResponse>> LoadDeviceConfiguration(GalnelorDeviceConfigurationRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorDeviceConfigurationRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorDeviceConfigurationRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorDeviceConfigurationRecordResponse, GalnelorDeviceConfigurationRecordResponseDto>(options);
            }
            catch (Exception)
            {
                return ServiceResult<GalnelorDeviceConfigurationRecordResponse>.Failure(null, "An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// Same cache-first flow, using the recurring report default values record and DTO pair.
        /// </summary>
        public async Task<ServiceResult<GalnelorRecurringReportDefaultValuesRecordResponse>> LoadRecurringReportDefaultValues(GalnelorRecurringReportDefaultValuesRecordOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<GalnelorRecurringReportDefaultValuesRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<GalnelorRecurringReportDefaultValuesRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<GalnelorRecurringReportDefaultValuesRecordResponse, GalnelorRecurringReportDefaultValuesRecordResponseDto>(options);
            }
            catch (Exception)
            {
                return ServiceResult<GalnelorRecurringReportDefaultValuesRecordResponse>.Failure(null, "An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// Same cache-first flow. Here the DTO type, LoadTransactionRequiredFieldsDto, does not
        /// follow the naming of the other DTOs. CreateRecordResponse and GetDefaultSettings each
        /// have a case for it.
        /// </summary>
        public async Task<ServiceResult<TransactionRequiredFieldsRecordResponse>> LoadTransactionRequiredFields(GalnelorTransactionRequiredFieldsOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<TransactionRequiredFieldsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<TransactionRequiredFieldsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<TransactionRequiredFieldsRecordResponse, LoadTransactionRequiredFieldsDto>(options);
            }
            catch (Exception)
            {
                return ServiceResult<TransactionRequiredFieldsRecordResponse>.Failure(null, "An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// Same cache-first flow, with LoadTransactionCustomLabelsDto as the DTO type.
        /// </summary>
        public async Task<ServiceResult<TransactionCustomLabelsRecordResponse>> LoadTransactionCustomLabels(GalnelorTransactionCustomLabelsOptions options)
        {
            try
            {
                var localRecord = GetSettingBySettingType<TransactionCustomLabelsRecordResponse>(options.SettingType);
                if (localRecord != null)
                {
                    return ServiceResult<TransactionCustomLabelsRecordResponse>.Success(localRecord);
                }
                return await InternalLoadSettings<TransactionCustomLabelsRecordResponse, LoadTransactionCustomLabelsDto>(options);
            }
            catch (Exception)
            {
                return ServiceResult<TransactionCustomLabelsRecordResponse>.Failure(null, "An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// The record type passed here matches the one LoadSalesTax caches, so a successful update
        /// replaces the loaded record under the same SettingType.
        /// </summary>
        public async Task<ServiceResult<GalnelorSalesTaxRecordResponse>> UpdateSalesTax(GalnelorSalesTaxUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorSalesTaxUpdateRecordOptions, GalnelorSalesTaxRecordResponse, GalnelorSalesTaxRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Goes through the same UpdateSettings path. After the server calls succeed, the record is
        /// built by the options-based CreateRecordResponse overload.
        /// </summary>
        public async Task<ServiceResult<GalnelorTipRecordResponse>> UpdateTip(GalnelorTipUpdateRecordOptions updateOptions)
        {
            return await UpdateSettings<GalnelorTipUpdateRecordOptions, GalnelorTipRecordResponse, GalnelorTipRecordResponseDto>(updateOptions);
        }

        /// <summary>
        /// Fetches one record from the server and classifies the reply into one of four outcomes: a
        /// success, a missing item (which is replaced by defaults), a server-side failure, or a
        /// transport failure. Only the first two outcomes update the cache.
        /// </summary>
        private async Task<ServiceResult<T>> InternalLoadSettings<T, U>(GalnelorRecordBaseOptions options) where U : GalnelorRecordBaseResponseDto
        {
            RestResult<U> response;
            try
            {
                // The options become the wire DTO before headers are built. An exception in either
                // step lands in the catch below as a generic failure.
                var optionDto = options.ConvertToGalnelorBaseRecordOptionsDto();
                var headers = InitHeaders();

                // The second argument is passed as null. The body is the options DTO and the
                // response is deserialized into U.
                response = await httpService.PostAsync<U>(LoadRecordUrl, null, optionDto, headers);
                // IsSuccessful refers to the HTTP exchange. The service's own verdict is in
                // Data.Result, checked next.
                if (response.IsSuccessful)
                {
                    // "S" is the only Result value treated as success. Any other value falls
                    // through to the missing-item check and then to failure.
                    if (response.Data.Result == "S")
                    {
                        var recordResponse = CreateRecordResponse(response.Data);
                        // The cast to T assumes the factory returns the record type the caller
                        // asked for. A mismatch throws InvalidCastException, which the catch turns
                        // into a generic failure, and nothing is cached.
                        SaveSettingsState(options.SettingType, (T)recordResponse);
                        return ServiceResult<T>.Success((T)recordResponse);
                    }
                    else if (response.Data?.IsItemDoesNotExist() ?? false)
                    {
                        // When the server reports that the item does not exist, an empty record is
                        // built from the DTO's type and cached. Later Loads then return it without
                        // asking the server again until the cache is cleared.
                        var recordResponse = GetDefaultSettings(response.Data);
                        SaveSettingsState(options.SettingType, (T)recordResponse);
                        return ServiceResult<T>.Success((T)recordResponse);
                    }
                    else
                    {
                        // A non-success reply is still mapped into a record and returned inside
                        // Failure, so the caller can inspect it. It is not cached.
                        var recordResponse = CreateRecordResponse(response.Data);
                        return ServiceResult<T>.Failure((T)recordResponse);
                    }
                }
                // Connectivity loss gets its own result kind so callers can treat it apart from
                // other errors. Any other transport error is wrapped from response.Exception.
                if (response.IsNoInternetException())
                {
                    return ServiceResult<T>.NoInternetConnection(null);
                }
                return ServiceResult<T>.Failure(ServiceError.FromError(response.Exception));
            }
            catch (Exception e)
            {
                // Exceptions are logged here, unlike in the public Load wrappers, and the caller
                // gets the generic failure message.
                logger.LogError(e);
                return ServiceResult<T>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Maps a load DTO to its domain record by its runtime type. The generic parameter plays no
        /// part in choosing the case. A new settings type needs a case here and in
        /// GetDefaultSettings, or loading it throws.
        /// </summary>
        private IGalnelorRecordBaseResponse CreateRecordResponse<T>(T data) where T : GalnelorRecordBaseResponseDto
        {
            // Case order matters only if one DTO type derives from another, since the first
            // matching case wins.
            switch (data)
            {
                case GalnelorUserSettingsRecordResponseDto dataDto:
                    return new GalnelorUserSettingsRecordResponse(dataDto);
                case GalnelorPaymentSiteSettingsRecordResponseDto dataDto:
                    return new GalnelorPaymentSiteSettingsRecordResponse(dataDto);
                case GalnelorSendPaymentRequestManagementRecordResponseDto dataDto:
                    return new GalnelorSendPaymentRequestManagementRecordResponse(dataDto);
                case GalnelorDashboardSettingsRecordResponseDto dataDto:
                    return new GalnelorDashboardSettingsRecordResponse(dataDto);
                case GalnelorNotificationsRecordResponseDto dataDto:
                    return new GalnelorNotificationsRecordResponse(dataDto);
                case GalnelorPortalFlagsRecordResponseDto dataDto:
                    return new GalnelorPortalFlagsRecordResponse(dataDto);
                case GalnelorRecurringSchedulesRecordResponseDto dataDto:
                    return new GalnelorRecurringSchedulesRecordResponse(dataDto);
                case GalnelorMFASettingsRecordResponseDto dataDto:
                    return new GalnelorMFASettingsRecordResponse(dataDto);
                case GalnelorConvenienceFeesRecordResponseDto dataDto:
                    return new GalnelorConvenienceFeesRecordResponse(dataDto);
                case GalnelorSalesTaxRecordResponseDto dataDto:
                    return new GalnelorSalesTaxRecordResponse(dataDto);
                case GalnelorTipRecordResponseDto dataDto:
                    return new GalnelorTipRecordResponse(dataDto);
                case GalnelorDeviceConfigurationRecordResponseDto dataDto:
                    return new GalnelorDeviceConfigurationRecordResponse(dataDto);
                case GalnelorRecurringReportDefaultValuesRecordResponseDto dataDto:
                    return new GalnelorRecurringReportDefaultValuesRecordResponse(dataDto);
                case LoadTransactionRequiredFieldsDto dataDto:
                    return new TransactionRequiredFieldsRecordResponse(dataDto);
                case LoadTransactionCustomLabelsDto dataDto:
                    return new TransactionCustomLabelsRecordResponse(dataDto);
                // An unregistered DTO type is logged and rethrown. Both callers sit inside try
                // blocks that turn this exception into a generic failure result.
                default:
                    var e = new InvalidOperationException("Forgot register record response in CreateRecordResponse");
                    logger.LogError(e);
                    throw e;
            }
        }

        /// <summary>
        /// Builds the post-update record from the server reply together with the Data the caller
        /// sent, so the cached record reflects the values just written. The case is chosen by the
        /// options type, not by the DTO.
        /// </summary>
        private IGalnelorRecordBaseResponse CreateRecordResponse<O>(O updateOptions, GalnelorRecordBaseResponseDto newResponseData) where O : GalnelorUpdateRecordOptions
        {
            // This switch covers fewer types than the load factory. Any update options type
            // without a case reaches the default below.
            switch (updateOptions)
            {
                case GalnelorUserSettingsUpdateRecordOptions dataDto:
                    return new GalnelorUserSettingsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorPaymentSiteSettingsUpdateRecordOptions dataDto:
                    return new GalnelorPaymentSiteSettingsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorSendPaymentRequestManagementUpdateRecordOptions dataDto:
                    return new GalnelorSendPaymentRequestManagementRecordResponse(newResponseData, dataDto.Data);
                case GalnelorDashboardSettingsUpdateRecordOptions dataDto:
                    return new GalnelorDashboardSettingsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorNotificationsUpdateRecordOptions dataDto:
                    return new GalnelorNotificationsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorPortalFlagsUpdateRecordOptions dataDto:
                    return new GalnelorPortalFlagsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorRecurringSchedulesUpdateRecordOptions dataDto:
                    return new GalnelorRecurringSchedulesRecordResponse(newResponseData, dataDto.Data);
                case GalnelorMFASettingsUpdateRecordOptions dataDto:
                    return new GalnelorMFASettingsRecordResponse(newResponseData, dataDto.Data);
                case GalnelorConvenienceFeesUpdateRecordOptions dataDto:
                    return new GalnelorConvenienceFeesRecordResponse(newResponseData, dataDto.Data);
                case GalnelorSalesTaxUpdateRecordOptions dataDto:
                    return new GalnelorSalesTaxRecordResponse(newResponseData, dataDto.Data);
                // The exception thrown here happens after the server calls in UpdateSettings have
                // already succeeded. UpdateSettings catches it and returns the generic failure,
                // and the cache is left unchanged.
                default:
                    var e = new InvalidOperationException("Forgot register update record options in CreateRecordResponse");
                    logger.LogError(e);
                    throw e;
            }
        }

        /// <summary>
        /// Only the runtime type of data matters. Its contents are ignored and a parameterless
        /// record is returned. InternalLoadSettings uses this for the item-does-not-exist reply.
        /// </summary>
        IGalnelorRecordBaseResponse GetDefaultSettings<T>(T data) where T : GalnelorRecordBaseResponseDto
        {
            switch (data)
            {
                case GalnelorUserSettingsRecordResponseDto dataDto:
                    return new GalnelorUserSettingsRecordResponse();
                case GalnelorPaymentSiteSettingsRecordResponseDto dataDto:
                    return new GalnelorPaymentSiteSettingsRecordResponse();
                case GalnelorSendPaymentRequestManagementRecordResponseDto dataDto:
                    return new GalnelorSendPaymentRequestManagementRecordResponse();
                case GalnelorDashboardSettingsRecordResponseDto dataDto:
                    return new GalnelorDashboardSettingsRecordResponse();
                case GalnelorNotificationsRecordResponseDto dataDto:
                    return new GalnelorNotificationsRecordResponse();
                case GalnelorPortalFlagsRecordResponseDto dataDto:
                    return new GalnelorPortalFlagsRecordResponse();
                case GalnelorRecurringSchedulesRecordResponseDto dataDto:
                    return new GalnelorRecurringSchedulesRecordResponse();
                case GalnelorMFASettingsRecordResponseDto dataDto:
                    return new GalnelorMFASettingsRecordResponse();
                case GalnelorConvenienceFeesRecordResponseDto dataDto:
                    return new GalnelorConvenienceFeesRecordResponse();
                case GalnelorSalesTaxRecordResponseDto dataDto:
                    return new GalnelorSalesTaxRecordResponse();
                case GalnelorTipRecordResponseDto dataDto:
                    return new GalnelorTipRecordResponse();
                case GalnelorDeviceConfigurationRecordResponseDto dataDto:
                    return new GalnelorDeviceConfigurationRecordResponse();
                case GalnelorRecurringReportDefaultValuesRecordResponseDto dataDto:
                    return new GalnelorRecurringReportDefaultValuesRecordResponse();
                case LoadTransactionRequiredFieldsDto dataDto:
                    return new TransactionRequiredFieldsRecordResponse();
                case LoadTransactionCustomLabelsDto dataDto:
                    return new TransactionCustomLabelsRecordResponse();
                default:
                    var e = new InvalidOperationException("Forgot register default response in GetDefaultSettings");
                    logger.LogError(e);
                    throw e;
            }
        }

        /// <summary>
        /// Runs an update as two server calls that are chained by revision. First it sends a
        /// request built with the true flag and the cached revision. If that succeeds and the
        /// false-flag DTO has any data, it sends a second request using the revision returned by
        /// the first. A stale revision on the second call causes a reload and a recursive retry of
        /// the whole sequence.
        /// </summary>
        private async Task<ServiceResult<R>> UpdateSettings<O, R, D>(O updateOptions) where O : GalnelorUpdateRecordOptions where D : GalnelorRecordBaseResponseDto
        {
            try
            {
                // Reads the cached record through its base type only to get Revision. A miss
                // yields null.
                GalnelorRecordBaseResponse oldResponse = GetSettingBySettingType<GalnelorRecordBaseResponse>(updateOptions.SettingType);
                // The true flag selects the first of the two request bodies built from the same
                // options. The false flag, used further down, selects the second.
                var removeOptionsDto = updateOptions.ConvertToGalnelorBaseUpdateRecordOptionsDto(true);
                // With nothing cached, the revision sent is 0. For example, a cached Revision of 7
                // is sent as 7.
                removeOptionsDto.Revision = oldResponse?.Revision ?? 0;
                var removeResponse = await InternalRemoveAttributes(removeOptionsDto);
                // IsSuccess covers the transport. The server's verdict is checked next in
                // Data.Result.
                if (removeResponse.IsSuccess)
                {
                    if (removeResponse.Data.Result == "S")
                    {
                        var updateOptionsDto = updateOptions.ConvertToGalnelorBaseUpdateRecordOptionsDto(false);
                        // If the false-flag body has no entries, the second call is skipped and
                        // the first reply alone is used to build the record.
                        if (updateOptionsDto.Data.Any())
                        {
                            // The second call must carry the revision produced by the first. For
                            // example, if the first reply has NewRevision 8, the update is sent
                            // with Revision 8. A null NewRevision becomes 0.
                            updateOptionsDto.Revision = removeResponse.Data.NewRevision ?? 0;
                            var newSettingResponse = await InternalUpdate(updateOptionsDto);
                            if (newSettingResponse.IsSuccess)
                            {
                                if (newSettingResponse.Data.Result == "S")
                                {
                                    // Combines the reply with updateOptions.Data through the
                                    // options-based factory before caching, so later Loads return
                                    // the updated values without a server call.
                                    var newResponse = CreateRecordResponse(updateOptions, newSettingResponse.Data);
                                    SaveSettingsState(updateOptions.SettingType, (R)newResponse);
                                    return ServiceResult<R>.Success((R)newResponse);
                                }
                                else if (newSettingResponse.Data.IsInvalidRevision())
                                {
                                    // The reload's own result is ignored. It matters only because
                                    // a successful load overwrites the cached record, which gives
                                    // the retry below a fresh Revision to send.
                                    await InternalLoadSettings<R, D>(updateOptions.GetRecordBaseOptions());
                                    // Restarts from the beginning, including the first call, with
                                    // the same options. The retry is not counted, so it repeats
                                    // for as long as the second call keeps reporting an invalid
                                    // revision.
                                    return await UpdateSettings<O, R, D>(updateOptions);
                                }
                                else
                                {
                                    // Server-side rejection: the service's Error text becomes the
                                    // failure message, and the cache is untouched.
                                    return ServiceResult<R>.Failure(ServiceError.FromMessage(newSettingResponse.Data.Error));
                                }
                            }
                            else
                            {
                                // A transport failure on the second call leaves the cache as it
                                // was, even though the first call already succeeded on the server.
                                return ServiceResult<R>.Failure(newSettingResponse.ErrorMessage);
                            }
                        }
                        else
                        {
                            // Builds the record from the first reply together with the caller's
                            // Data, the same way the two-call path builds it from the second
                            // reply.
                            var newResponse = CreateRecordResponse(updateOptions, removeResponse.Data);
                            SaveSettingsState(updateOptions.SettingType, (R)newResponse);
                            return ServiceResult<R>.Success((R)newResponse);
                        }
                    }
                    else if (removeResponse.Data?.IsInvalidRevision() ?? false)
                    {
                        await ClearLoaclSettings();
                        return ServiceResult<R>.Failure(ServiceError.FromMessage("The data you were trying to update is not up to date. Fetching latest data..."));
                    }
                    else
                    {
                        // Any other non-"S" result from the first call is reported with the
                        // server's Error text.
                        return ServiceResult<R>.Failure(ServiceError.FromMessage(removeResponse.Data.Error));
                    }
                }
                // Reached only when the first call failed at the transport level. Its error
                // message is passed through.
                return ServiceResult<R>.Failure(removeResponse.ErrorMessage);
            }
            catch (Exception e)
            {
                // This catch also receives exceptions from the factory defaults and from failed
                // casts to R, so those surface as the generic message.
                logger.LogError(e);
                return ServiceResult<R>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Sends the second request of an update. The raw reply DTO is returned without checking
        /// Result; UpdateSettings inspects that itself.
        /// </summary>
        private async Task<ServiceResult<GalnelorRecordBaseResponseDto>> InternalUpdate(GalnelorBaseUpdateRecordOptionsDto options)
        {
            RestResult<GalnelorRecordBaseResponseDto> response;
            try
            {
                var headers = InitHeaders();

                // Posts to the same UpdateRecord URL as InternalRemoveAttributes. The two differ
                // only in which options DTO their caller passes.
                response = await httpService.PostAsync<GalnelorRecordBaseResponseDto>(UpdateRecordUrl, null, options, headers);
                if (response.IsSuccessful)
                {
                    return ServiceResult<GalnelorRecordBaseResponseDto>.Success(response.Data);
                }
                // Connectivity loss is reported separately from other transport errors, which are
                // wrapped from response.Exception.
                if (response.IsNoInternetException())
                {
                    return ServiceResult<GalnelorRecordBaseResponseDto>.NoInternetConnection(null);
                }
                return ServiceResult<GalnelorRecordBaseResponseDto>.Failure(ServiceError.FromError(response.Exception));
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<GalnelorRecordBaseResponseDto>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Sends the first request of an update, which carries the cached revision. Like
        /// InternalUpdate, it returns the reply DTO and leaves checking Result to UpdateSettings.
        /// </summary>
        private async Task<ServiceResult<GalnelorRecordBaseResponseDto>> InternalRemoveAttributes(GalnelorBaseUpdateRecordOptionsDto updateOptions)
        {
            RestResult<GalnelorRecordBaseResponseDto> response;
            try
            {
                var headers = InitHeaders();

                // The same endpoint and headers as the second call. Only the body, built with the
                // true flag, differs.
                response = await httpService.PostAsync<GalnelorRecordBaseResponseDto>(UpdateRecordUrl, null, updateOptions, headers);
                if (response.IsSuccessful)
                {
                    return ServiceResult<GalnelorRecordBaseResponseDto>.Success(response.Data);
                }
                if (response.IsNoInternetException())
                {
                    return ServiceResult<GalnelorRecordBaseResponseDto>.NoInternetConnection(null);
                }
                return ServiceResult<GalnelorRecordBaseResponseDto>.Failure(ServiceError.FromError(response.Exception));
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<GalnelorRecordBaseResponseDto>.GenericMessageFailure();
            }
        }
        #endregion
        /// <summary>
        /// Static, so every instance of this service shares one lock object. It guards the Settings
        /// reads and writes in SaveSettingsState and GetSettingBySettingType.
        /// </summary>
        static object SettingLockObject = new object();
    }
}
