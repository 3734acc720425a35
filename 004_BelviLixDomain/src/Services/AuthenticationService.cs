/*
 * Handles sign-in, MFA, registration and password reset through a Cognito token provider, checks
 * the resulting ID token against the account API, and keeps the tokens in device storage.
 * LoginAsync, LoginWithRefreshTokenAsync and ConfirmCodeAsync follow one route: the provider call,
 * an MFA challenge check, KeysValidationAsync when keys are validated, then SaveTokens. SaveTokens
 * writes the token JSON under a fixed storage key and hands the refresh token and email to the
 * biometric service. KeysValidationAsync posts the ID token to the login endpoint, validates the
 * returned keys through the gateway until one is active, stores the accounts as the Principal and
 * loads user settings; when no usable list comes back it deletes the stored tokens. Stored tokens
 * carry a creation timestamp, which IsTokensValid compares against a 1200-second window and
 * ExtendTokens resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Model;
using Amazon.CognitoIdentityProvider;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Data.Amazon;
using BelviLix.Mobile.Data.Dto;
using Newtonsoft.Json;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public partial class AuthenticationService : IAuthenticationService
    {
        private readonly IPlainTextHttpService plainTextHttpService;
        private readonly IHttpService jsonHttpService;
        private readonly IPrincipalService principalService;
        private readonly IAmazonCognitoTokenProvider tokenProvider;
        private readonly IGalnelorService galnelorService;
        private readonly ITimezoneService timezoneService;
        private readonly IFirstPageService firstPageService;
        private readonly ISettingService settingService;
        private readonly IUserService userService;
        private readonly ILogger logger;
        private readonly IStorageService storageService;
        private readonly IInternetConnectivityService internetConnectivityService;
        private readonly IBiometricService biometricService;

        /// <summary>
        /// Storage key for the serialized UserTokens JSON; GetUserTokensAsync, ClearUserTokensAsync
        /// and PersistsUserTokens all read, delete or write through this one key.
        /// </summary>
        private const string KeyStorageTokens = "sidlahfkjdas:Ads1Aaa!!s1__1";

        /// <summary>
        /// Lifetime in seconds (20 minutes); passed as the validity argument of refresh requests
        /// and used as the age limit in IsTokensValid.
        /// </summary>
        private double TokenSecondsValidity
        {
            get
            {
                return 1200.0;
            }
        }

        /// <summary>
        /// Current Unix time in whole seconds, since the int cast drops fractions; it is stamped on
        /// stored tokens and compared against them later.
        /// </summary>
        private int NewTimestamp
        {
            get
            {
                return (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            }
        }

        private readonly string Endpoint = ApplicationSettings.LoginEndpoint;
        /// <summary>
        /// The gateway URL is ApiEndpoint with "gateway" appended directly, so ApiEndpoint has to
        /// end with a separator; ValidateKey posts here.
        /// </summary>
        private readonly string GatewayEndpoint = $"{ApplicationSettings.ApiEndpoint}gateway";

        public AuthenticationService(
            IPlainTextHttpService plainTextHttpService,
            IHttpService jsonHttpService,
            IPrincipalService principalService,
            IAmazonCognitoTokenProvider tokenProvider,
            IGalnelorService galnelorService,
            ITimezoneService timezoneService,
            IFirstPageService firstPageService,
            ISettingService settingService,
            IUserService userService,
            ILogger logger,
            IStorageService storageService,
            IInternetConnectivityService internetConnectivityService,
            IBiometricService biometricService)
        {
            this.plainTextHttpService = plainTextHttpService;
            this.jsonHttpService = jsonHttpService;
            this.tokenProvider = tokenProvider;
            this.principalService = principalService;
            this.galnelorService = galnelorService;
            this.timezoneService = timezoneService;
            this.firstPageService = firstPageService;
            this.userService = userService;
            this.settingService = settingService;
            this.logger = logger;
            this.storageService = storageService;
            this.internetConnectivityService = internetConnectivityService;
            this.biometricService = biometricService;
        }

        /// <summary>
        /// Sends the ID token as the Authorization header value in a POST to the login endpoint's
        /// "list" path and returns the account list, or null when the call yields no result.
        /// </summary>
        public async Task<AuthDto> AuthenticateAsync(string token)
        {
            var auth = Headers.Authorization;
            auth.Value = token;

            var result = await jsonHttpService.PostAsync<AuthDto>(Endpoint, "list", null, new Headers[] { auth });
            // Sorting runs only for a successful, non-empty reply. SortOrder values that are
            // missing or non-numeric count as 0, and OrderBy is stable, so "3", null, "1" becomes
            // null, "1", "3".
            if (result != null && result.Data != null && result.IsSuccessful && result.Data.xResultData.Any())
            {
                // do not trust the server to order correctly the keys
                result.Data.xResultData =
                    result.Data.xResultData.OrderBy(item => int.TryParse(item?.SortOrder, out var order) ? order : 0).ToList();
            }

            return result?.Data;
        }

        /// <summary>
        /// Starts a password sign-in. An MFA challenge returns RequiresMFA with the session ID that
        /// ConfirmCodeAsync needs to finish the sign-in; otherwise the tokens are saved, after
        /// KeysValidationAsync succeeds when validateKeys is true.
        /// </summary>
        public async Task<Models.Login> LoginAsync(string userEmail, string password, bool validateKeys)
        {
            var response = await tokenProvider.InitAuth(userEmail, password);
            if (response.IsValid && response.AmazonResponse != null)
            {
                if (response.AmazonResponse.ChallengeName == ChallengeNameType.SMS_MFA)
                {
                    return Models.Login.RequiresMFA(MFAType.Sms, sessionID: response.AmazonResponse.SessionID);
                }
                if (response.AmazonResponse.ChallengeName == ChallengeNameType.SOFTWARE_TOKEN_MFA)
                {
                    return Models.Login.RequiresMFA(MFAType.SoftwareToken, sessionID: response.AmazonResponse.SessionID);
                }

                if (validateKeys)
                {
                    var keyValidation = await KeysValidationAsync(response.AmazonResponse?.AuthenticationResult?.IdToken);
                    if (keyValidation.IsSuccess)
                    {
                        return await SaveTokens(response?.AmazonResponse?.AuthenticationResult);
                    }

                    logger.LogMessage("Key validation failed. Error:" + keyValidation.Message, "LoginAsync");
                    return Models.Login.GeneralError();
                }
                else
                {
                    return await SaveTokens(response?.AmazonResponse?.AuthenticationResult);
                }
            }

            // Reached when the provider reply is invalid or empty; connectivity decides whether
            // the user gets a general error or the offline message.
            if (internetConnectivityService.HasInternetConnection)
            {
                return Models.Login.GeneralError();
            }

            return Models.Login.Failure("An Internet connection is required to login");
        }

        /// <summary>
        /// Signs in from a refresh token and always validates keys. Biometric data is cleared right
        /// after the refresh call, whatever its outcome, and is written again only if new tokens
        /// are saved, so a failed refresh leaves none stored.
        /// </summary>
        public async Task<Models.Login> LoginWithRefreshTokenAsync(string userEmail, string refreshToken)
        {
            Guard.ThrowInDebug<NullReferenceException>(string.IsNullOrEmpty(userEmail), "LoginWithRefreshTokenAsync - User email is null or empty");
            Guard.ThrowInDebug<NullReferenceException>(string.IsNullOrEmpty(refreshToken), "LoginWithRefreshTokenAsync - Refresh token is null or empty");
            var response = await tokenProvider.RefreshToken(refreshToken, userEmail, TokenSecondsValidity);
            await biometricService.ClearBiometricCredentialData();

            // The MFA and key-validation steps mirror LoginAsync with validateKeys set to true.
            if (response.IsValid && response.AmazonResponse != null)
            {
                if (response.AmazonResponse.ChallengeName == ChallengeNameType.SMS_MFA)
                {
                    return Models.Login.RequiresMFA(MFAType.Sms, sessionID: response.AmazonResponse.SessionID);
                }
                if (response.AmazonResponse.ChallengeName == ChallengeNameType.SOFTWARE_TOKEN_MFA)
                {
                    return Models.Login.RequiresMFA(MFAType.SoftwareToken, sessionID: response.AmazonResponse.SessionID);
                }

                var keyValidation = await KeysValidationAsync(response.AmazonResponse?.AuthenticationResult?.IdToken);
                if (keyValidation.IsSuccess)
                {
                    return await SaveTokens(response?.AmazonResponse?.AuthenticationResult);
                }

                logger.LogMessage("Key validation failed. Error:" + keyValidation.Message, "LoginAsync");
                return Models.Login.GeneralError();
            }

            if (internetConnectivityService.HasInternetConnection)
            {
                return Models.Login.GeneralError();
            }

            return Models.Login.Failure("An Internet connection is required to login");
        }

        /// <summary>
        /// Maps the persist outcome to a Login result: Success when all three tokens are stored,
        /// otherwise a logged GeneralError, which also covers a null Cognito result.
        /// </summary>
        private async Task<Models.Login> SaveTokens(Amazon.CognitoIdentityProvider.Model.AuthenticationResultType authenticationResultType)
        {
            if (await PersistsUserTokens(authenticationResultType))
            {
                return Models.Login.Success();
            }
            logger.LogMessage("Failed to persist token", "SaveTokens");
            return Models.Login.GeneralError();
        }
        /// <summary>
        /// Completes an MFA challenge using the session ID from the earlier RequiresMFA result and
        /// the email kept by the user service. Unlike the login paths, a failed key validation
        /// shows its own message or a support fallback. Failures return MFAFailure with the same
        /// type and session, so the code can be entered again.
        /// </summary>
        public async Task<Models.Login> ConfirmCodeAsync(string sessionId, string code, MFAType mfaType, bool validateKeys)
        {
            var challengeNameType = mfaType.ConvertTypeToChallangeNameType();
            var userEmail = userService.GetPersistedUserEmail();
            var response = await tokenProvider.ConfirmMFA(userEmail, sessionId, code, challengeNameType);

            // Only IsValid is checked here; with validateKeys false, a null AmazonResponse reaches
            // SaveTokens as null and ends as GeneralError.
            if (response.IsValid)
            {
                if (validateKeys)
                {
                    var keyValidation = await KeysValidationAsync(response.AmazonResponse?.AuthenticationResult?.IdToken);
                    if (keyValidation.IsSuccess)
                    {
                        return await SaveTokens(response?.AmazonResponse?.AuthenticationResult);
                    }

                    var errorMessage = !string.IsNullOrEmpty(keyValidation?.Message) ? keyValidation.Message : "An error occurred. Please contact customer support";
                    logger.LogMessage("Key validation failed. Error:" + errorMessage, "ConfirmCodeAsync");
                    return Models.Login.Failure(errorMessage);
                }
                else
                {
                    return await SaveTokens(response?.AmazonResponse?.AuthenticationResult);
                }
            }

            // An invalid reply while online is reported as a wrong code.
            if (internetConnectivityService.HasInternetConnection)
            {
                return Models.Login.MFAFailure("The provided code does not match the expected value.", mfaType, sessionId);
            }
            return Models.Login.MFAFailure("An Internet connection is required", mfaType, sessionId);
        }

        /// <summary>
        /// Outcomes: GeneralError for a blank token or a failed or throwing authentication; NoKeys
        /// for an empty key list; otherwise Success. Success is returned whenever at least one key
        /// is listed, even if none is active, and the Principal's current account is then null.
        /// </summary>
        public async Task<KeysValidation> KeysValidationAsync(string idToken, bool savePrincipal = true)
        {
            // The email is used only in the NoKeys result.
            var userEmail = userService.GetPersistedUserEmail();
            if (string.IsNullOrWhiteSpace(idToken))
            {
                return KeysValidation.GeneralError();
            }

            AuthDto authentication = null;
            // Request exceptions are logged and then treated like a failed authentication, not
            // rethrown.
            try
            {
                authentication = await AuthenticateAsync(idToken);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "KeysValidationAsync");
            }

            var invalidAuthentication = authentication == null || !authentication.IsSuccess();
            // noKeys needs a non-null result, so a null authentication counts only as invalid.
            // Both cases delete the stored tokens before returning.
            var noKeys = authentication != null && !authentication.xResultData.Any();
            if (invalidAuthentication || noKeys)
            {
                // Since we got here the app has an amazon token, but we couldn't authenticate with the galnelor api. Try to delete it since internal app logic determines login or better scree to show if token is present. This is important.
                var clearedAmazonToken = await ClearUserTokensAsync();
                Guard.ThrowIfTrue<InvalidOperationException>(!clearedAmazonToken, "Couldn't clear amazon token from storage. This can lead to bugs as app has a token and knows to set non-login page as root page on next app start.");
            }

            if (invalidAuthentication)
                return KeysValidation.GeneralError();

            if (noKeys)
                return KeysValidation.NoKeys(userEmail);

            // Keys are walked in SortOrder order, and only keys up to and including the first
            // active one are checked through ValidateKey, each a gateway call. For keys A, B, C
            // with A inactive and B active, A and B are validated and C is added without
            // validation info.
            ICollection<ValidAuthItem> allAccounts = new List<ValidAuthItem>();
            ValidAuthItem firstActiveAccount = null;
            foreach (var account in authentication.xResultData)
            {
                if (firstActiveAccount != null)
                {
                    allAccounts.Add(ValidAuthItem.ToDomain(account));
                }
                else
                {
                    var currentAccountValidation = await ValidateKey(account.Key);
                    // A null or inactive validation result keeps the key in the list but without
                    // validation info.
                    if (currentAccountValidation?.IsActive() == true)
                    {
                        var validDomainAccount = ValidAuthItem.ToDomainWithValidationInfo(account, currentAccountValidation);
                        allAccounts.Add(validDomainAccount);
                        if (firstActiveAccount == null)
                            firstActiveAccount = validDomainAccount;
                    }
                    else
                    {
                        allAccounts.Add(ValidAuthItem.ToDomain(account));
                    }
                }
            }

            if (allAccounts.Any())
            {
                // With savePrincipal false the Principal is left as it is, but settings still
                // load. The LoadSettings result is ignored, so a settings failure does not fail
                // validation.
                if (savePrincipal)
                {
                    var id = allAccounts;
                    // The current account may be null when no key was active; the full list
                    // becomes the Principal's valid keys.
                    var principalToSave = new Principal(firstActiveAccount, id);
                    await principalService.SetPrincipalAsync(principalToSave);
                }
                await LoadSettings();
                return KeysValidation.Success();
            }

            return KeysValidation.NoKeys(userEmail);
        }
        /// <summary>
        /// Runs the settings load on the thread pool and turns any exception into false.
        /// </summary>
        private async Task<bool> LoadSettings()
        {
            try
            {
                var response = await Task.Run(async () => await settingService.LoadUserSettings());
                return response.IsSuccess;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Clears all per-user state. Every step runs even after an earlier failure, because &amp;=
        /// evaluates its right side each time, and the result is true only if all five steps
        /// succeed.
        /// </summary>
        public async Task<bool> LogoutAsync()
        {
            bool result = true;
            result &= await principalService.DeletePrincipalAsync();
            result &= await ClearUserTokensAsync();
            result &= await timezoneService.ClearPersistedUserTimezone();
            result &= await galnelorService.ClearLoaclSettings();
            result &= await firstPageService.ClearFirstScreen();
            return result;
        }

        /// <summary>
        /// A successful sign-up leads to code confirmation. A failure must carry a provider
        /// message, which Guard checks; when offline, that message is replaced by the connectivity
        /// message.
        /// </summary>
        public async Task<RegistrationResult> RegisterAsync(string userEmail, string password)
        {
            var amazonRegisterResult = await tokenProvider.RegisterAsync(userEmail, password);
            if (amazonRegisterResult.IsSuccess)
            {
                return RegistrationResult.ConfirmRegistration();
            }

            Guard.ThrowIfTrue<ArgumentException>(string.IsNullOrWhiteSpace(amazonRegisterResult.ErrorMessage), "Forgot to specify an error message?");

            if (internetConnectivityService.HasInternetConnection)
            {
                return RegistrationResult.WithError(amazonRegisterResult.ErrorMessage);
            }

            return RegistrationResult.WithError("An Internet connection is required");
        }

        /// <summary>
        /// Same pattern as RegisterAsync, except that Guard throws InvalidProgramException when the
        /// provider gives no message.
        /// </summary>
        public async Task<RegistrationResult> ConfirmRegistrationAsync(string userEmail, string numericCode)
        {
            var amazonConfirmRegisterResult = await tokenProvider.ConfirmRegistrationAsync(userEmail, numericCode);
            if (amazonConfirmRegisterResult.IsSuccess)
            {
                return RegistrationResult.RegistrationConfirmed();
            }

            Guard.ThrowIfTrue<InvalidProgramException>(string.IsNullOrWhiteSpace(amazonConfirmRegisterResult.ErrorMessage), "Forgot to specify an error message?");

            if (internetConnectivityService.HasInternetConnection)
            {
                return RegistrationResult.WithError(amazonConfirmRegisterResult.ErrorMessage);
            }

            return RegistrationResult.WithError("An Internet connection is required");
        }

        /// <summary>
        /// Unlike registration, the provider message is returned without a connectivity check.
        /// </summary>
        public async Task<RegistrationResult> ResendConfirmationCodeAsync(string userEmail)
        {
            var codeResendResult = await tokenProvider.ResendConfirmationCodeAsync(userEmail);
            if (codeResendResult.IsSuccess)
            {
                return RegistrationResult.CodeResent();
            }

            Guard.ThrowIfTrue<InvalidProgramException>(string.IsNullOrWhiteSpace(codeResendResult.ErrorMessage), "Forgot to specify an error message?");
            return RegistrationResult.WithError(codeResendResult.ErrorMessage);
        }

        /// <summary>
        /// Makes the given key the Principal's current account after a gateway check. The key must
        /// already be in the Principal's ValidKeys, which KeysValidationAsync stores at login. It
        /// is then given the new validation info, set as current in memory and persisted, and each
        /// step has its own error type carrying the gateway reference number.
        /// </summary>
        public async Task<ServiceResult<ValidateKeyResultType>> TryValidateKey(string ssoKey)
        {
            var accountInfo = await ValidateKey(ssoKey);
            if (accountInfo?.IsActive() == true)
            {
                // get existing principal so all keys recorded
                var existingPrincipal = await principalService.GetPrincipalAsync();

                var newCurrentKey = existingPrincipal.ValidKeys.FirstOrDefault(key => key.Key == ssoKey);
                if (newCurrentKey == null)
                {
                    return accountInfo.CreateServiceErrorResultWithRefNum
                        <ValidateKeyDto, ValidateKeyResultType>(
                            ValidateKeyResultType.ErrorNoKeyInPrincipal, $" Critical error - no keys found for input ssoKey. This can't happen since all keys are stored on login, " +
                            $" presented on the UI which calls into this method. Check LoginAsync");
                }

                newCurrentKey = ValidAuthItem.ToDomainWithValidationInfo(newCurrentKey, accountInfo);

                if (existingPrincipal.SetNewCurrentKey(newCurrentKey))
                {
                    if (await principalService.SetPrincipalAsync(existingPrincipal))
                    {
                        return ServiceResult<ValidateKeyResultType>.Success(ValidateKeyResultType.SuccessKeyValid);
                    }

                    return accountInfo.CreateServiceErrorResultWithRefNum
                        <ValidateKeyDto, ValidateKeyResultType>(
                            ValidateKeyResultType.ErrorOnDeviceKeyPersist, "Unable to persist a new current key");

                }
                else
                {
                    return accountInfo.CreateServiceErrorResultWithRefNum
                        <ValidateKeyDto, ValidateKeyResultType>(
                            ValidateKeyResultType.ErrorMemoryKeyPersist, "Unable to update the Principal in-memory state.");
                }
            }
            else
            {
                // Offline is checked first. Online, the gateway's xError text is URL-decoded for
                // display, with a fixed fallback when there is no reply at all.
                if (internetConnectivityService.HasInternetConnection)
                {
                    var error = accountInfo?.xError ?? "Inactive key. Please contact suppport.";
                    error = System.Net.WebUtility.UrlDecode(error);
                    return accountInfo.CreateServiceErrorResultWithRefNum
                         <ValidateKeyDto, ValidateKeyResultType>(
                             ValidateKeyResultType.ErrorInactiveKey, error);
                }

                return accountInfo.CreateServiceErrorResultWithRefNum
                <ValidateKeyDto, ValidateKeyResultType>(
                ValidateKeyResultType.ErrorNoInternetConnection, "No internet connection");
            }
        }

        /// <summary>
        /// Posts the key form-encoded to the gateway and parses the single-line plain-text reply
        /// into a ValidateKeyDto. Returns null when there is no reply or the parse yields no data.
        /// </summary>
        public async Task<ValidateKeyDto> ValidateKey(string key)
        {
            ValidateKeyOptions args = new ValidateKeyOptions(key);
            RestResult<string> oneLineResponse = await plainTextHttpService.PostAsync<string>(GatewayEndpoint, "", args, null, ContentType.FormUrlEncoded);
            var parsed = OneLineHttpResponseParser.Parse<ValidateKeyDto>(oneLineResponse?.Data);
            return parsed?.Data;
        }

        public async Task<PasswordResetResult> SendPasswordResetEmailAsync(string email)
        {
            var result = await tokenProvider.ResetPasswordAsync(email);
            if (result.IsSuccess)
            {
                return PasswordResetResult.Success();
            }

            // The error-message check runs only online, because offline failures get the
            // connectivity message instead.
            if (internetConnectivityService.HasInternetConnection)
            {
                Guard.ThrowIfTrue<InvalidProgramException>(string.IsNullOrWhiteSpace(result.ErrorMessage), "Forgot to specify an error message?");
                return PasswordResetResult.WithError(result.ErrorMessage);
            }

            return PasswordResetResult.WithError("An Internet connection is required");
        }

        /// <summary>
        /// Returns the provider error as it is, without a connectivity check.
        /// </summary>
        public async Task<PasswordResetResult> ConfirmPasswordReset(string email, string newPassword, string cognitoCode)
        {
            var result = await tokenProvider.ConfirmForgotPasswordAsync(email, newPassword, cognitoCode);
            if (result.IsSuccess)
            {
                return PasswordResetResult.Success();
            }

            Guard.ThrowIfTrue<InvalidProgramException>(string.IsNullOrWhiteSpace(result.ErrorMessage), "Forgot to specify an error message?");
            return PasswordResetResult.WithError(result.ErrorMessage);
        }

        /// <summary>
        /// Requests a secret code from the provider with the stored tokens. On
        /// NotAuthorizedException it refreshes the stored tokens and calls itself again with them;
        /// other errors map through ServiceError, and any exception becomes a generic failure.
        /// </summary>
        public async Task<ServiceResult<string>> GetSecretCodeAsync()
        {
            try
            {
                var userTokens = await GetUserTokensAsync();
                var response = await tokenProvider.GetSecretCodeAsync(userTokens);

                if (response.IsValid)
                {
                    return ServiceResult<string>.Success(response.SecretCode);
                }

                // The log line uses null-conditional access because it runs before the Error null
                // check.
                logger.LogMessage("get secret code failed - " + response?.Error?.Message);

                if (response.Error != null)
                {
                    if (response.Error is Amazon.CognitoIdentityProvider.Model.NotAuthorizedException)
                    {
                        var refreshTokenResponse = await RefreshTokens();

                        if (refreshTokenResponse.IsSuccess)
                        {
                            return await GetSecretCodeAsync();
                        }

                        logger.LogMessage("Refresh token failed");
                        return ServiceResult<string>.Failure(refreshTokenResponse.ErrorMessage);
                    }
                    else
                    {
                        return ServiceResult<string>.Failure(ServiceError.FromError(response.Error));
                    }
                }

                return ServiceResult<string>.GenericMessageFailure();
            }
            catch (Exception e)
            {
                logger.LogError(e, "GetSecretCodeAsync");
                return ServiceResult<string>.GenericMessageFailure();
            }
        }
        /// <summary>
        /// Exchanges the stored refresh token for new tokens and stores them with a fresh
        /// timestamp, which also rewrites the biometric data. An invalid reply while online is
        /// reported as an expired refresh token, offline as NoInternetConnection, and any exception
        /// as a generic failure.
        /// </summary>
        public async Task<ServiceResult> RefreshTokens()
        {
            try
            {
                logger.LogMessage("Invoked RefreshTokens");
                var userTokens = await GetUserTokensAsync();
                var email = userService.GetPersistedUserEmail();
                var refreshTokenResponse = await tokenProvider.RefreshToken(userTokens?.RefreshToken, email, TokenSecondsValidity);

                if (refreshTokenResponse.IsValid)
                {
                    if (await PersistsUserTokens(refreshTokenResponse?.AmazonResponse?.AuthenticationResult))
                    {
                        return ServiceResult.Success();
                    }

                    logger.LogMessage("Failed to persist token", "RefreshTokens");
                    return ServiceResult.GenericMessageFailure();
                }

                if (internetConnectivityService.HasInternetConnection)
                {
                    return ServiceResult.Failure(ServiceError.FromError(new RefreshTokenIsExpiredException()));
                }

                return ServiceResult.NoInternetConnection();
            }
            catch (Exception)
            {
                return ServiceResult.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Submits a software-token MFA confirmation code with the stored tokens; unlike
        /// GetSecretCodeAsync, there is no refresh-and-retry.
        /// </summary>
        public async Task<ServiceResult> VerifySoftwareMFAAsync(string confirmationCode)
        {
            try
            {
                var userTokens = await GetUserTokensAsync();
                var response = await tokenProvider.SetSoftwareMFA(userTokens, confirmationCode);

                if (response.IsSuccess)
                {
                    return ServiceResult.Success();
                }

                if (internetConnectivityService.HasInternetConnection)
                {
                    return ServiceResult.Failure(response.ErrorMessage);
                }

                return ServiceResult.NoInternetConnection();
            }
            catch (Exception)
            {
                return ServiceResult.GenericMessageFailure();
            }
        }

        public async Task<ServiceResult> ClearPhoneNumberOnAmazonAsync()
        {
            try
            {
                var userTokens = await GetUserTokensAsync();
                // The only attribute sent is phone_number with an empty value.
                var attributes = new Dictionary<string, string>
                {
                    { "phone_number", "" }
                };
                var response = await tokenProvider.UpdateUserAttributesAsync(userTokens, attributes);
                if (response.IsSuccess)
                {
                    return ServiceResult.Success();
                }

                if (internetConnectivityService.HasInternetConnection)
                {
                    return ServiceResult.Failure(response.ErrorMessage);
                }

                return ServiceResult.NoInternetConnection();
            }
            catch (Exception)
            {
                return ServiceResult.GenericMessageFailure();
            }
        }

        /// <summary>
        /// Returns null when nothing is stored, the value is blank, or the JSON does not parse (the
        /// parse error is logged); IsTokensValid treats null as not valid.
        /// </summary>
        public async Task<UserTokens> GetUserTokensAsync()
        {
            var stored = await storageService.GetAsync(KeyStorageTokens);
            UserTokens userTokens = null;
            if (!string.IsNullOrWhiteSpace(stored))
            {
                try
                {
                    userTokens = JsonConvert.DeserializeObject<UserTokens>(stored);
                }
                catch (JsonException e)
                {
                    logger.LogError(e, "GetUserTokensAsync");
                }
            }
            return userTokens;
        }

        /// <summary>
        /// Deletes only the token entry; the biometric credential data stays as it is.
        /// </summary>
        public async Task<bool> ClearUserTokensAsync()
        {
            return await storageService.DeleteAsync(KeyStorageTokens);
        }

        /// <summary>
        /// A null Cognito result is logged and fails; otherwise its three tokens go to the string
        /// overload.
        /// </summary>
        private async Task<bool> PersistsUserTokens(Amazon.CognitoIdentityProvider.Model.AuthenticationResultType authenticationResultType)
        {
            if (authenticationResultType == null)
            {
                logger.LogMessage("authenticationResultType is null", "PersistsUserTokens");
                return false;
            }

            return await PersistsUserTokens(
                authenticationResultType.AccessToken,
                authenticationResultType.RefreshToken,
                authenticationResultType.IdToken);
        }

        /// <summary>
        /// All three tokens must be non-empty, or nothing is written, not even the biometric data.
        /// Each save stamps the current time, which restarts the 1200-second window. The biometric
        /// pair is written first, and the returned bool reflects only the token storage save.
        /// </summary>
        private async Task<bool> PersistsUserTokens(string accessToken, string refreshToken, string idToken)
        {
            if (string.IsNullOrEmpty(accessToken)
                || string.IsNullOrEmpty(refreshToken)
                || string.IsNullOrEmpty(idToken))
                return false;

            var userTokens = new UserTokens(accessToken, refreshToken, idToken, NewTimestamp);
            var asJson = JsonConvert.SerializeObject(userTokens, Newtonsoft.Json.Formatting.None);

            var biometricCredentialData = new BiometricCredentialData()
            {
                RefreshToken = refreshToken,
                Email = userService.GetPersistedUserEmail()
            };
            await biometricService.PersistBiometricCredentialData(biometricCredentialData);

            return await storageService.SaveAsync(KeyStorageTokens, asJson);
        }

        /// <summary>
        /// Checks age only, not the tokens themselves. Stored at 1,000,000 and checked at 1,001,199
        /// gives 1199 &lt; 1200, so true; at 1,001,200 it is false.
        /// </summary>
        public async Task<bool> IsTokensValid()
        {
            var userTokens = await GetUserTokensAsync();
            if (userTokens != null)
            {
                var currentTimestamp = NewTimestamp;
                return currentTimestamp - userTokens.CreatedTimestamp < TokenSecondsValidity;
            }

            return false;
        }

        /// <summary>
        /// Re-saves the stored tokens unchanged with a new timestamp, so the IsTokensValid window
        /// restarts without a provider call. With nothing stored, the null tokens fail the empty
        /// check and nothing is written.
        /// </summary>
        public async Task ExtendTokens()
        {
            var oldUserTokens = await GetUserTokensAsync();
            await PersistsUserTokens(oldUserTokens?.AccessToken, oldUserTokens?.RefreshToken, oldUserTokens?.IdToken);
        }
    }

    /// <summary>
    /// Written through the biometric service each time tokens are persisted; it is the same email
    /// and refresh token pair that LoginWithRefreshTokenAsync takes.
    /// </summary>
    public class BiometricCredentialData
    {
        public string Email { get; set; }
        public string RefreshToken { get; set; }
    }
}
