/*
 * Retrieves the user's stored tokens behind a biometric check, refreshes an expired access token
 * and sets the authenticated state. SaveTokensAsync writes the three tokens as one serialized
 * BiometricCredentialData under KeyStorageTokens, and RetrieveTokensAsync reads that entry back.
 * Retrieval resolves a user id, authenticates, compares JWT exp values with NewTimestamp and may
 * ask the Cognito token provider for new access and ID tokens. updateUserTokensAuth then decides
 * the auth flag.
 */
using BelviLix.Common;
using BelviLix.Common.Validation;
using BelviLix.Domain.Services.Authentication;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Amazon;
using BelviLix.Mobile.Data.Model;
using BelviLix.Mobile.Data.Storage;
using Microsoft.Maui.Devices;
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class UserTokenService : BaseService, IUserTokenService
    {
        private readonly IStorageService storageService;
        private readonly IUserService userService;
        private readonly IBiometricService biometricService;
        private readonly IAmazonCognitoTokenProvider tokenProvider;
        private readonly IInternetConnectivityService internetConnectivityService;

        /// <summary>
        /// Storage key shared by SaveTokensAsync and RetrieveTokensAsync; retrieval also removes
        /// this entry once the refresh token has expired.
        /// </summary>
        private const string KeyStorageTokens = "sidlahfkjdas:Ads1Aaa!!s1__1";

        /// <summary>
        /// Whole seconds from the constructed epoch to the local current time, truncated to int,
        /// for comparison with token exp values.
        /// </summary>
        private int NewTimestamp => (int)((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds);

        /// <summary>
        /// Packs the three tokens into one BiometricCredentialData, stores its bytes under
        /// KeyStorageTokens and reports the storage operation's Success flag.
        /// </summary>
        public async Task<bool> SaveTokensAsync(string accessToken, string refreshToken, string idToken)
        {
            var creds = new BiometricCredentialData
            {
                AccessTokenAudience = accessToken,
                RefreshTokenAudience = refreshToken,
                IDToken = idToken
            };

            StorageOperationResult result = null;

            if(storageService != null)
                result = await storageService!.SetAsync(KeyStorageTokens, creds.ToByteArray());

            return result!.Success;
        }

        /// <summary>
        /// Returns a ServiceResult holding either tokens or a ValidationError coded cancelled,
        /// server-error, authentication-failure, id-token-failure or token-failure. An empty
        /// UserTokens stands for no usable session, for example nothing stored, a failed refresh or
        /// an expired refresh token.
        /// </summary>
        public async Task<ServiceResult> RetrieveTokensAsync()
        {
            UserTokens tokens = new UserTokens();

            string id = String.Empty;

            // The id is resolved only when a connectivity service exists, the connection test
            // passes and the platform is Android, iOS or WinUI. Otherwise it stays empty, and
            // updateUserTokensAuth then takes its no-id branch.
            if(internetConnectivityService != null)
            {
                if(TestInternetConnection()) // Test internet connection
                {
                    switch (DeviceInfo.Current.Platform.ToString())
                    {
                        case "Android":
                        case "iOS":
                        case "WinUI":

                            var principal = userService.Principal;

                            if(principal?.id != null)
                                id = principal!.id;
                            else
                                id = await storageService!.RetrieveAsStringAsync("id");

                            break;
                    }
                }
            }

            if (storageService != null)
            {
                var item = await storageService.GetAsync(KeyStorageTokens);

                if (item != null)
                {
                    // When a biometric service is present, reading the tokens requires a
                    // successful prompt. A cancellation returns first, so it never reaches the
                    // deletion step and the stored tokens survive.
                    if (biometricService != null)
                    {
                        var success = await biometricService.AuthenticateAsync();

                        if (success.Failed())
                        {
                            if (success.Exception is TaskCanceledException)
                                return new ServiceResult(
                                    new ValidationError("cancelled", "User Cancelled Login"));

                            if (biometricService.RequiresEnrollment())
                            {
                                return new ServiceResult(
                                    new ValidationError("server-error",
                                        "Biometrics not setup on this device. Check biometrics settings and enroll before proceeding."));
                            }

                            // The stored entry is deleted when RequiresEnrollmentOrTimeout is
                            // true, except for a TimeoutException, which keeps the tokens for a
                            // later attempt.
                            if (success.RequiresEnrollmentOrTimeout() && !(success.Exception is TimeoutException))
                            {
                                item.Delete();
                            }

                            return new ServiceResult(
                                new ValidationError("authentication-failure", "Authentication Failed"));
                        }
                    }

                    // Each field is copied only when non-null. A missing token leaves its field
                    // null unless a refresh fills it, and any field still null at the end yields
                    // token-failure.
                    var tokenDescrypted = item!.ToObject<BiometricCredentialData>();

                    if (tokenDescrypted != null)
                    {
                        if (tokenDescrypted.AccessTokenAudience != null)
                        {
                            tokens.accessToken = tokenDescrypted.AccessTokenAudience;
                        }

                        if (tokenDescrypted.RefreshTokenAudience != null)
                        {
                            tokens.refreshToken = tokenDescrypted.RefreshTokenAudience;
                        }

                        if (tokenDescrypted.IDToken != null)
                        {
                            tokens.idToken = tokenDescrypted.IDToken;
                        }

                        // Refresh token if the access token is expired
                        if (tokenDescrypted.AccessTokenAudience is not null)
                        {
                            // access token expires field
                            var decodedAccessToken = new JwtDecoderService(tokenDescrypted.AccessTokenAudience);

                            // An access token whose exp reads as 0 falls back to the refresh
                            // token's exp for the expiry test.
                            if (decodedAccessToken.ExpTime == 0)
                                decodedAccessToken = new JwtDecoderService(tokenDescrypted.RefreshTokenAudience);

                            var exp = decodedAccessToken.ExpTime;

                            // Example: exp 1000 with NewTimestamp 1001 counts as expired and
                            // triggers a refresh, while at exactly 1000 the stored access token is
                            // still used.
                            if (NewTimestamp > exp)
                            {
                                // Without a refresh token no provider call is made, and the stale
                                // access token stays in place.
                                if(!String.IsNullOrEmpty(tokenDescrypted.RefreshTokenAudience))
                                {
                                    // get new tokens from amazon srps
                                    // These will be new access and id tokens
                                    var newTokens = await tokenProvider.GetAuthTokensAsync(id, tokenDescrypted.RefreshTokenAudience);

                                    // A failed refresh passes false to updateUserTokensAuth, which
                                    // uses it only when id is empty, and then returns an empty
                                    // UserTokens.
                                    if(newTokens is null)
                                    {
                                        await updateUserTokensAuth(id, tokens, false);

                                        return new ServiceResult(new UserTokens());
                                    }
                                    else
                                    {
                                        tokens.accessToken = newTokens.accessToken;
                                        tokens.idToken = newTokens.idToken;
                                    }
                                }

                                tokens.refreshToken = tokenDescrypted.RefreshTokenAudience;
                            }
                            else
                            {
                                tokens.accessToken = tokenDescrypted.AccessTokenAudience;
                            }
                        }

                        // The refresh token's own exp is checked only once all three tokens are
                        // present. If it has passed, the stored entry is removed, so the next call
                        // finds nothing stored.
                        if(tokens.accessToken != null && tokens.refreshToken != null && tokens.idToken != null)
                        {
                            var refreshExpTime = new JwtDecoderService(tokenDescrypted!.RefreshTokenAudience).ExpTime;

                            if(NewTimestamp > refreshExpTime)
                            {
                                if(storageService != null)
                                    await storageService.RemoveAsync(KeyStorageTokens);

                                return new ServiceResult(new UserTokens());
                            }

                            // idToken is non-null here, so id-token-failure fires only for an
                            // empty string.
                            if (!string.IsNullOrEmpty(tokens.idToken))
                            {
                                // isAuth runs here, and when id is non-empty it runs again inside
                                // updateUserTokensAuth.
                                await updateUserTokensAuth(id, tokens, (await isAuth(id, tokens.idToken)).Result);
                            }
                            else
                            {
                                return new ServiceResult(new ValidationError("id-token-failure", "Could not sign in"));
                            }
                        }
                        else
                        {
                            return new ServiceResult(new ValidationError("token-failure", "Could not sign in"));
                        }
                    }
                }
                else
                {
                    // No Hybrid server validation
                    // Server side validation execute only on initial login
                    await setAuthAsync(false);

                    return new ServiceResult(new UserTokens());
                }
            }

            // Reached on success, and also when deserialization yields null or storageService is
            // null; in those two cases tokens is still empty.
            return new ServiceResult(tokens);
        }

        /// <summary>
        /// Applies the auth state and returns the isAuthenticated argument unchanged. With no id,
        /// it stores the tokens through setTokens and uses isAuthenticated. With an id, it ignores
        /// that argument and sets authenticated only when isAuth's Result is true and the stored
        /// ValidAuth value equals "True" exactly, so a stored "true" gives false.
        /// </summary>
        private async Task<bool> updateUserTokensAuth(string? id, UserTokens tokens, bool isAuthenticated)
        {
            if (string.IsNullOrEmpty(id))
            {
                setTokens(tokens.accessToken!, tokens.idToken!, tokens.refreshToken!);

                await setAuthAsync(isAuthenticated);
            }
            else
            {
                var result = await isAuth(id, tokens.idToken!);

                if (!string.IsNullOrEmpty(id))
                {
                    var value = await storageService!.RetrieveAsStringAsync(ValidAuthItemProvider.ValidAuth);

                    await setAuthAsync((result.Result && (value == "True")));
                }
            }

            return isAuthenticated;
        }
    }
}
