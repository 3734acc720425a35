/*
 * Wraps the server's key-settings endpoints so the app can create, load, list, save and deactivate
 * API keys and single-sign-on users. Each public method builds a request DTO, fills it mostly from
 * the principal that principalService returns at call time, posts it with the headers from
 * GetHeaders, and turns the reply into a ServiceResult. A reply counts as success only when the
 * HTTP call succeeds and the body's result equals "Success"; other bodies become errors built from
 * the server's refnum and errormessage, a missing connection gets its own result, and thrown
 * exceptions are logged and mapped to a generic failure. DeleteKey relies on LoadKey: it fetches
 * the key, marks it inactive and saves it back.
 */
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Http;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class KeySettingService : IKeySettingService
    {
        private readonly IHttpService httpService;
        private readonly ILogger logger;
        private readonly IPrincipalService principalService;
        /// <summary>
        /// Expression-bodied, so every read returns a new UserFilter; changes made to one instance
        /// are not seen through a later read.
        /// </summary>
        public IUserFilter UserFilter => new UserFilter();

        /// <summary>
        /// Field initializers run once per service instance, so each address is resolved through
        /// ApplicationSettings.ServerUrl when the service is constructed. Several methods share an
        /// endpoint: CreateKey and CreateUser post to the create address, LoadListKeys and
        /// LoadListUser to the list address, and SaveKey and InternalDelete to the save address.
        /// </summary>
        private readonly string LoadListUrl = ApplicationSettings.ServerUrl("https://api.example/Prod/keysettings/listkeys");
        private readonly string LoadKeyUrl = ApplicationSettings.ServerUrl("https://api.example/Prod/keysettings/load");
        private readonly string SaveKeyUrl = ApplicationSettings.ServerUrl("https://api.example/Prod/keysettings/save");
        private readonly string CreateKeyUrl = ApplicationSettings.ServerUrl("https://api.example/Prod/keysettings/createkey");

        public KeySettingService(IHttpService httpService, ILogger logger, IPrincipalService principalService)
        {
            this.httpService = httpService;
            this.logger = logger;
            this.principalService = principalService;
        }

        /// <summary>
        /// Creates a key for the selected principal, combining the principal's key, company name
        /// and MID with the caller's description, key type, role and server IP whitelist; on
        /// success the server's CreateKeyResponse is handed back unchanged.
        /// </summary>
        public async Task<ServiceResult<CreateKeyResponse>> CreateKey(KeyDetails keyDetails)
        {
            try
            {
                var headers = await GetHeaders();
                // The principal is read on each call, so if the selection changes between two
                // calls, the second request is built for the new principal.
                PrincipalSimple principal = principalService.GetSelectedPrincipal();
                var requestData = new KeyCreateRequestDto
                {
                    adminkey = principal.Key,
                    businessname = principal.CompanyName,
                    data = new CreateKeyDataDto
                    {
                        index1 = principal.MID,
                        keyDescription = keyDetails.KeyDescription,
                        keytype = keyDetails.KeyType.ConvertToDto(),
                        role = keyDetails.Role.ConvertToDto(),
                        WhiteList_ServerIPs = keyDetails.WhiteListServerIPs
                    }
                };
                // IsSuccessful only tells whether the exchange itself worked; the body's result
                // field still decides between success and a server-reported error below.
                var response = await httpService.PostAsync<CreateKeyResponse>(CreateKeyUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    // The comparison is ordinal and case-sensitive, so a body whose result is
                    // "success" or "SUCCESS" takes the error branch.
                    if (response.Data.result == "Success")
                    {
                        return ServiceResult<CreateKeyResponse>.Success(response.Data);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        // The server's reference number and error text are carried into the
                        // failure, so the caller can show or report the server's own explanation.
                        return ServiceResultErrorProducer.Create<CreateKeyResponse>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    // A lost connection gets its own result, so callers can tell it apart from a
                    // server error or an unexpected failure.
                    return ServiceResult<CreateKeyResponse>.NoInternetConnection();
                }
                else
                {
                    // Any other transport failure is logged and replaced by a generic message, so
                    // the exception's details stay out of the result.
                    logger.LogError(response.Exception);
                    return ServiceResult<CreateKeyResponse>.GenericMessageFailure();
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown while the request is built also land here, for example a null
                // principal being dereferenced, so callers receive a generic failure instead of an
                // exception.
                logger.LogError(e);
                return ServiceResult<CreateKeyResponse>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Deactivates a key rather than removing it: LoadKey fetches the full record, Inactive is
        /// set to true, and InternalDelete saves it back. That is two round trips, and if the load
        /// fails nothing is sent to the save endpoint.
        /// </summary>
        public async Task<ServiceResult<KeyBaseResponse>> DeleteKey(string keyId)
        {
            try
            {
                ServiceResult<KeyDetails> loadKey = await LoadKey(keyId);
                if (loadKey.IsSuccess)
                {
                    KeyDetails keyDetils = loadKey.Data;
                    // Only Inactive is changed; every other field keeps the value LoadKey
                    // produced, so the save sends back the key's existing settings along with the
                    // flag.
                    keyDetils.Inactive = true;
                    return await InternalDelete(keyDetils);
                }
                else
                {
                    // The load's own error message is passed on; when it is empty, the fixed
                    // customer-support text is used instead.
                    string message = !string.IsNullOrEmpty(loadKey.ErrorMessage.Message) ? loadKey.ErrorMessage.Message : "An error occurred. Please contact customer support";
                    return ServiceResult<KeyBaseResponse>.Failure(null, message);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<KeyBaseResponse>.GenericMessageFailure();
            }
        }
        /// <summary>
        /// Sends the whole key record, converted by KeyDetails.ConvertToDto, to the save endpoint
        /// together with the principal's admin key. Unlike CreateKey and LoadKey, a transport
        /// failure that is not a lost connection is turned into an error built from the body's
        /// refnum and errormessage, and is not logged.
        /// </summary>
        private async Task<ServiceResult<KeyBaseResponse>> InternalDelete(KeyDetails keyDetails)
        {
            try
            {
                var headers = await GetHeaders();
                PrincipalSimple principal = principalService.GetSelectedPrincipal();

                var requestData = new KeyDeleteRequestDto
                {
                    adminKey = principal.Key,
                    data = KeyDetails.ConvertToDto(keyDetails)
                };
                // No separate delete endpoint is called; the deactivation reaches the server as an
                // ordinary save of a record whose Inactive flag is true.
                var response = await httpService.PostAsync<KeyBaseResponse>(SaveKeyUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        return ServiceResult<KeyBaseResponse>.Success(response.Data);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        return ServiceResultErrorProducer.Create<KeyBaseResponse>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<KeyBaseResponse>.NoInternetConnection();
                }
                else
                {
                    string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                    return ServiceResultErrorProducer.Create<KeyBaseResponse>(response.Data.refnum, response.Data.errormessage);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<KeyBaseResponse>.GenericMessageFailure();
            }
        }
        /// <summary>
        /// Fetches a single key by its id. The request carries only that id, with no admin key or
        /// principal data, and the key record nested in the reply's Data is converted into
        /// KeyDetails. DeleteKey calls this before every deactivation.
        /// </summary>
        public async Task<ServiceResult<KeyDetails>> LoadKey(string keyId)
        {
            try
            {
                var headers = await GetHeaders();

                var requestData = new KeyRequestDto
                {
                    key = keyId
                };
                var response = await httpService.PostAsync<KeyResponseDto>(LoadKeyUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        // The outer Data is the parsed reply and its inner Data is the key record
                        // itself, which is converted into the domain model here.
                        KeyDetails key = KeyDetails.ConvertFromDto(response.Data.Data);
                        return ServiceResult<KeyDetails>.Success(key);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        return ServiceResultErrorProducer.Create<KeyDetails>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<KeyDetails>.NoInternetConnection();
                }
                else
                {
                    logger.LogError(response.Exception);
                    return ServiceResult<KeyDetails>.GenericMessageFailure();
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<KeyDetails>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Lists the selected principal's keys, asking the server for the "standard" and "ifields"
        /// key types only. LoadListUser posts the same kind of request with "sso" instead, and both
        /// pass the reply through ConvertKeys.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Key>>> LoadListKeys()
        {
            try
            {
                var headers = await GetHeaders();
                PrincipalSimple principal = principalService.GetSelectedPrincipal();
                // filtername selects the field to filter on and filtervalue the values allowed, so
                // the server returns keys of the listed types only.
                var requestData = new ListKeysRequestDto
                {
                    adminKey = principal.Key,
                    index1 = principal.MID,
                    filtername = "KeyType",
                    filtervalue = new List<string>() { "standard", "ifields" }.ToArray()
                };

                var response = await httpService.PostAsync<ListKeysResponseDto>(LoadListUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        // ConvertKeys drops master keys, so the list returned can be shorter than
                        // the server's reply.
                        var keys = ConvertKeys(response.Data.data);
                        return ServiceResult<IEnumerable<Key>>.Success(keys);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        return ServiceResultErrorProducer.Create<IEnumerable<Key>>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<IEnumerable<Key>>.NoInternetConnection();
                }
                else
                {
                    string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                    return ServiceResultErrorProducer.Create<IEnumerable<Key>>(response.Data.refnum, response.Data.errormessage);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<IEnumerable<Key>>.GenericMessageFailure();
            }
        }
        /// <summary>
        /// Saves edits to a key. Unlike InternalDelete, it sends the base form of the record built
        /// by ConvertToKeyDetilsBaseDto, with the principal's admin key.
        /// </summary>
        public async Task<ServiceResult<KeyBaseResponse>> SaveKey(KeyDetails keyDetails)
        {
            try
            {
                var headers = await GetHeaders();
                PrincipalSimple principal = principalService.GetSelectedPrincipal();

                var requestData = new KeySaveRequestDto
                {
                    adminKey = principal.Key,
                    data = KeyDetails.ConvertToKeyDetilsBaseDto(keyDetails)
                };
                var response = await httpService.PostAsync<KeyBaseResponse>(SaveKeyUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        return ServiceResult<KeyBaseResponse>.Success(response.Data);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        return ServiceResultErrorProducer.Create<KeyBaseResponse>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<KeyBaseResponse>.NoInternetConnection();
                }
                else
                {
                    string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                    return ServiceResultErrorProducer.Create<KeyBaseResponse>(response.Data.refnum, response.Data.errormessage);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<KeyBaseResponse>.GenericMessageFailure();
            }
        }
        /// <summary>
        /// Turns the server's dictionary of keys into domain Key objects, passing each entry's
        /// string key and value to Key.ConvertFromDto and skipping entries whose IsMasterKey is
        /// true. For example, two master entries and one ordinary entry yield a one-item list, and
        /// an empty dictionary yields an empty list. Items appear in the dictionary's enumeration
        /// order.
        /// </summary>
        private List<Key> ConvertKeys(Dictionary<string, KeyDto> keysDto)
        {
            var masterKey = new List<Key>();
            foreach (var key in keysDto)
            {
                if (!key.Value.IsMasterKey)
                {
                    masterKey.Add(Key.ConvertFromDto(key.Key, key.Value));
                }
            }

            return masterKey;
        }
        /// <summary>
        /// Both headers carry ApplicationSettings.SoftwareName. A fresh array is built on each
        /// call, and nothing in the method is awaited, so the returned task is already complete.
        /// </summary>
        private async Task<Headers[]> GetHeaders()
        {
            return new Headers[]
            {
                new Headers("origin", ApplicationSettings.SoftwareName),
                new Headers("referer", ApplicationSettings.SoftwareName),
            };
        }

        /// <summary>
        /// Lists users, which the server keeps as keys of type "sso", by reusing the list endpoint
        /// with that single filter value; master keys are removed by ConvertKeys as for
        /// LoadListKeys.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Key>>> LoadListUser()
        {
            try
            {
                var headers = await GetHeaders();
                PrincipalSimple principal = principalService.GetSelectedPrincipal();
                var requestData = new ListKeysRequestDto
                {
                    adminKey = principal.Key,
                    index1 = principal.MID,
                    filtername = "KeyType",
                    filtervalue = new List<string>() { "sso" }.ToArray()
                };

                var response = await httpService.PostAsync<ListKeysResponseDto>(LoadListUrl, null, requestData, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        var keys = ConvertKeys(response.Data.data);
                        return ServiceResult<IEnumerable<Key>>.Success(keys);
                    }
                    else
                    {
                        string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                        return ServiceResultErrorProducer.Create<IEnumerable<Key>>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<IEnumerable<Key>>.NoInternetConnection();
                }
                else
                {
                    string message = !string.IsNullOrEmpty(response.Data.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support";
                    return ServiceResultErrorProducer.Create<IEnumerable<Key>>(response.Data.refnum, response.Data.errormessage);
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<IEnumerable<Key>>.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Creates a single-sign-on user through the same endpoint as CreateKey. The key type is
        /// fixed to Sso, the role and email come from newUser, and the principal supplies the admin
        /// key, company name and MID; no description or IP whitelist is sent.
        /// </summary>
        public async Task<ServiceResult<CreateKeyResponse>> CreateUser(CreateUser newUser)
        {
            try
            {
                var headers = await GetHeaders();
                PrincipalSimple principal = principalService.GetSelectedPrincipal();
                var requestData = new UserCreateRequestDto
                {
                    adminkey = principal.Key,
                    businessname = principal.CompanyName,
                    email = newUser.Email,
                    data = new CreateKeyBaseDataDto
                    {
                        index1 = principal.MID,
                        keytype = KeyType.Sso.ConvertToDto(),
                        role = newUser.Role.ConvertToDto()
                    }
                };
                var response = await httpService.PostAsync<CreateKeyResponse>(CreateKeyUrl, null, requestData, headers);

                // As in CreateKey, a successful HTTP exchange is not enough: a body reporting an
                // error, such as a user that already exists, reaches the caller as a failure.
                if (response.IsSuccessful)
                {
                    if (response.Data.result == "Success")
                    {
                        return ServiceResult<CreateKeyResponse>.Success(response.Data);
                    }
                    else
                    {
                        return ServiceResultErrorProducer.Create<CreateKeyResponse>(response.Data.refnum, response.Data.errormessage);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<CreateKeyResponse>.NoInternetConnection();
                }
                else
                {
                    // As in CreateKey, a transport failure other than a lost connection is logged
                    // and reaches the caller only as a generic message.
                    logger.LogError(response.Exception);
                    return ServiceResult<CreateKeyResponse>.GenericMessageFailure();
                }
            }
            catch (Exception e)
            {
                logger.LogError(e);
                return ServiceResult<CreateKeyResponse>.GenericMessageFailure();
            }
        }
    }
}
