/*
 * Wraps the Cognito user pool calls the app needs: SRP sign-in, MFA challenge answers, sign-up and
 * its confirmation, password reset, authenticator enrollment, attribute updates and token refresh.
 * No state is kept between calls: each method builds its own client for AmazonCognitoConfig.Region
 * and names AmazonCognitoConfig.AppClientId. Exceptions become results, never thrown: token flows
 * wrap them in AmazonCognitoTokenDto.Failure, account flows map them through GenerateResult to
 * user-facing text. Several methods are second steps: ConfirmMFA follows InitAuth,
 * ConfirmRegistrationAsync follows RegisterAsync, ConfirmForgotPasswordAsync follows
 * ResetPasswordAsync, and SetSoftwareMFA follows GetSecretCodeAsync.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Amazon;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;
using Amazon.Runtime;
using Xamarin.Essentials;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Mobile.Data.Amazon
{
    public class AmazonCognitoTokenProvider : IAmazonCognitoTokenProvider
    {
        /// <summary>
        /// Sent as FriendlyDeviceName on every verification, so every user's authenticator
        /// registration carries this same label.
        /// </summary>
        private const string MFAFriendlyDeviceName = "My TOTP device";

        public AmazonCognitoTokenProvider() { }

        public async Task<AmazonCognitoTokenDto> InitAuth(string username, string password)
        {
            // Anonymous credentials mean requests are not signed with AWS keys; the user pool
            // identifies the app by its client id.
            AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
            CognitoUserPool userPool = new CognitoUserPool(AmazonCognitoConfig.PoolId, AmazonCognitoConfig.AppClientId, provider);
            string cleanedUserName = null;
            if (!string.IsNullOrWhiteSpace(username))
                cleanedUserName = username.Trim().ToLower();


            CognitoUser user = new CognitoUser(userName: cleanedUserName
                                                       , clientID: AmazonCognitoConfig.AppClientId
                                                       , userPool: userPool
                                                       , provider: provider
                                                      );

            // Only the password is set. The SRP exchange inside StartWithSrpAuthAsync derives a
            // proof from it rather than sending it.
            InitiateSrpAuthRequest authRequest = new InitiateSrpAuthRequest()
            {
                Password = password,
            };

            try
            {
                // ConfigureAwait(false) lets the continuation run off the caller's context. The
                // response either holds tokens or names a challenge, such as MFA, along with a
                // session id for ConfirmMFA.
                AuthFlowResponse amazonResponse = await user.StartWithSrpAuthAsync(authRequest).ConfigureAwait(false);
                return AmazonCognitoTokenDto.Success(amazonResponse);
            }
            catch (Exception err)
            {
                // Any failure, a wrong password included, comes back as a Failure holding the
                // exception.
                return AmazonCognitoTokenDto.Failure(err);
            }

        }

        public async Task<AmazonCognitoTokenDto> ConfirmMFA(string username, string sessionId, string code, ChallengeNameType challengeNameType)
        {
            AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
            CognitoUserPool userPool = new CognitoUserPool(AmazonCognitoConfig.PoolId, AmazonCognitoConfig.AppClientId, provider);
            string cleanedUserName = null;
            if (!string.IsNullOrWhiteSpace(username))
                cleanedUserName = username.Trim().ToLower();


            CognitoUser user = new CognitoUser(userName: cleanedUserName
                                               , clientID: AmazonCognitoConfig.AppClientId
                                               , userPool: userPool
                                               , provider: provider
                                              );
            // SessionID must be the session from the InitAuth response that raised the challenge,
            // and ChallengeNameType must match that challenge's type.
            var request = new RespondToMfaRequest()
            {
                SessionID = sessionId,
                MfaCode = code,
                ChallengeNameType = challengeNameType
            };

            try
            {
                AuthFlowResponse amazonResponse = await user.RespondToMfaAuthAsync(request).ConfigureAwait(false);
                return AmazonCognitoTokenDto.Success(amazonResponse);
            }
            catch (Exception err)
            {
                return AmazonCognitoTokenDto.Failure(err);
            }
        }

        public async Task<AmazonRestResult> RegisterAsync(string username, string password)
        {
            try
            {
                var client = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
                // The username doubles as the email attribute, so it is expected to be an email
                // address.
                SignUpRequest signup = new SignUpRequest
                {
                    ClientId = AmazonCognitoConfig.AppClientId,
                    Password = password,
                    Username = username
                };

                var emailAttribute = new AttributeType
                {
                    Name = "email",
                    Value = username
                };

                signup.UserAttributes.Add(emailAttribute);

                // Awaited without ConfigureAwait(false), unlike the sign-in flows, so the
                // continuation resumes on the captured context.
                await client.SignUpAsync(signup);
            }
            catch (Exception e)
            {
                // Passing true selects the registration wording for NotAuthorized and UserNotFound
                // errors.
                return GenerateResult(e, true);
            }

            return AmazonRestResult.Success();
        }

        /// <summary>
        /// Turns an exception into a failure with readable text by testing its type in order; the
        /// first match wins. InvalidParameterException passes the service's own message through,
        /// and any unlisted type gets a generic support message. The flag changes only two cases.
        /// With true, NotAuthorized reads as already confirmed and UserNotFound as no such email.
        /// With false, both give the same username/password text, so the message does not reveal
        /// whether the account exists.
        /// </summary>
        private AmazonRestResult GenerateResult(Exception ex, bool isPasswordOrRegistrationMethod = false)
        {
            if (ex is InvalidParameterException invalidParameter)
            {
                return AmazonRestResult.Failure(invalidParameter.Message);
            }
            else if (ex is NotAuthorizedException)
            {
                if (isPasswordOrRegistrationMethod)
                    return AmazonRestResult.Failure("User is already confirmed.");
                else
                    return AmazonRestResult.Failure("The username/password provided is incorrect.");
            }
            else if (ex is UserNotFoundException)
            {
                if (isPasswordOrRegistrationMethod)
                    return AmazonRestResult.Failure("User with provided email does not exist.");
                else
                    return AmazonRestResult.Failure("The username/password provided is incorrect.");
            }
            else if (ex is InvalidPasswordException)
                return AmazonRestResult.Failure("Your password needs to be at least 8 characters long and contain at least one uppercase character, one lowercase character, one special character and one number.");
            else if (ex is CodeMismatchException)
                return AmazonRestResult.Failure("The provided code does not match the expected value.");
            else if (ex is ExpiredCodeException)
                return AmazonRestResult.Failure("The provided code has expired");
            else if (ex is LimitExceededException)
                return AmazonRestResult.Failure("Attempt limit exceeded, please try after some time.");
            else if (ex is AliasExistsException || ex is UsernameExistsException)
                return AmazonRestResult.Failure("An account with this email already exists.");
            else if (ex is TooManyFailedAttemptsException)
                return AmazonRestResult.Failure("You have made too many failed attempts.");
            else if (ex is CodeDeliveryFailureException)
                return AmazonRestResult.Failure("Code failed to deliver succefully");
            else
                return AmazonRestResult.Failure("Unknown error occurred; please contact customer support at support@payments.example");
        }

        public async Task<AmazonRestResult> ConfirmRegistrationAsync(string username, string code)
        {
            // Created outside the try block, so an exception while building the client propagates
            // instead of becoming a failure result.
            var client = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
            // The code comes from the sign-up step. A wrong or expired code maps to the
            // CodeMismatch or ExpiredCode messages.
            ConfirmSignUpRequest signUpConfirmRequest = new ConfirmSignUpRequest()
            {
                ConfirmationCode = code,
                ClientId = AmazonCognitoConfig.AppClientId,
                Username = username
            };

            try
            {
                await client.ConfirmSignUpAsync(signUpConfirmRequest);
            }
            catch (Exception e)
            {
                return GenerateResult(e, true);
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonRestResult> ResendConfirmationCodeAsync(string username)
        {
            var client = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
            ResendConfirmationCodeRequest resendRequest = new ResendConfirmationCodeRequest()
            {
                Username = username,
                ClientId = AmazonCognitoConfig.AppClientId
            };

            try
            {
                await client.ResendConfirmationCodeAsync(resendRequest);
            }
            catch (Exception e)
            {
                return GenerateResult(e, true);
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonRestResult> ResetPasswordAsync(string username)
        {
            AnonymousAWSCredentials credentials = new AnonymousAWSCredentials();

            var client = new AmazonCognitoIdentityProviderClient(credentials, AmazonCognitoConfig.Region);
            // Starts the forgot-password flow. The code Cognito delivers is later passed, with the
            // new password, to ConfirmForgotPasswordAsync.
            ForgotPasswordRequest forgot = new ForgotPasswordRequest()
            {
                ClientId = AmazonCognitoConfig.AppClientId,
                Username = username
            };

            try
            {
                await client.ForgotPasswordAsync(forgot);
            }
            catch (Exception e)
            {
                return GenerateResult(e, true);
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonRestResult> ConfirmForgotPasswordAsync(string username, string password, string code)
        {
            // The cast picks the constructor overload that takes credentials, here null, where the
            // other methods pass anonymous credentials.
            var client = new AmazonCognitoIdentityProviderClient((AWSCredentials)null, AmazonCognitoConfig.Region);
            ConfirmForgotPasswordRequest request = new ConfirmForgotPasswordRequest()
            {
                Username = username,
                Password = password,
                ConfirmationCode = code,
                ClientId = AmazonCognitoConfig.AppClientId
            };

            try
            {
                await client.ConfirmForgotPasswordAsync(request);
            }
            catch (Exception e)
            {
                return GenerateResult(e, true);
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonSecretCodeDto> GetSecretCodeAsync(UserTokens userTokens)
        {
            try
            {
                AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
                var request = new AssociateSoftwareTokenRequest();
                // A null userTokens leaves AccessToken null instead of throwing here; the service
                // call then decides the outcome.
                request.AccessToken = userTokens?.AccessToken;
                
                var response = await provider.AssociateSoftwareTokenAsync(request);

                // Only HTTP 200 counts as success. Any other status without an exception becomes a
                // generic failure wrapped in BelviLixHttpException.
                if(response.HttpStatusCode == HttpStatusCode.OK)
                {
                    // SecretCode is the shared key an authenticator app is set up with; the code
                    // the app then shows goes to SetSoftwareMFA.
                    return AmazonSecretCodeDto.Success(response.SecretCode);
                }
                return AmazonSecretCodeDto.Failure(new BelviLixHttpException("Unknown error occurred; please contact customer support at support@payments.example"));
            }
            catch (Exception e)
            {
                return AmazonSecretCodeDto.Failure(e);
            }

        }

        public async Task<AmazonRestResult> SetSoftwareMFA(UserTokens userTokens, string confirmationCode)
        {
            try
            {
                AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
                var request = new VerifySoftwareTokenRequest();
                request.AccessToken = userTokens?.AccessToken;
                request.FriendlyDeviceName = MFAFriendlyDeviceName;
                request.UserCode = confirmationCode;

                await provider.VerifySoftwareTokenAsync(request);
            }
            catch (Exception)
            {
                // Every exception, whatever its cause, is reported as a code mismatch;
                // GenerateResult is not used here.
                return AmazonRestResult.Failure("Code mismatch");
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonRestResult> UpdateUserAttributesAsync(UserTokens userTokens, System.Collections.Generic.Dictionary<string, string> userAttributes)
        {
            try
            {
                var attributes = new System.Collections.Generic.List<AttributeType>();

                // Each dictionary entry becomes one attribute, using the key as name and the value
                // as value. A null dictionary throws here, lands in the catch, and gets the
                // generic message.
                foreach (var item in userAttributes)
                {
                    var attribute = new AttributeType() { Name = item.Key, Value = item.Value };
                    attributes.Add(attribute);
                }

                AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
                var request = new UpdateUserAttributesRequest();
                request.AccessToken = userTokens?.AccessToken;
                request.UserAttributes = attributes;

                await provider.UpdateUserAttributesAsync(request);
            }
            catch (Exception e)
            {
                // Called without the flag, so NotAuthorized and UserNotFound give the
                // username/password message.
                return GenerateResult(e);
            }

            return AmazonRestResult.Success();
        }

        public async Task<AmazonCognitoTokenDto> RefreshToken(string refreshToken, string username, double tokenSecondsValidity)
        {
            try
            {
                AmazonCognitoIdentityProviderClient provider = new AmazonCognitoIdentityProviderClient(new AnonymousAWSCredentials(), AmazonCognitoConfig.Region);
                CognitoUserPool userPool = new CognitoUserPool(AmazonCognitoConfig.PoolId, AmazonCognitoConfig.AppClientId, provider);
                string cleanedUserName = null;
                // Same username normalization as InitAuth.
                if (!string.IsNullOrWhiteSpace(username))
                    cleanedUserName = username.Trim().ToLower();

                CognitoUser user = new CognitoUser(userName: cleanedUserName
                                               , clientID: AmazonCognitoConfig.AppClientId
                                               , userPool: userPool
                                               , provider: provider
                                              );

                // Builds a session holding only the refresh token; the id and access tokens are
                // null. Issue time is now in local time and expiry is now plus
                // tokenSecondsValidity, so 3600 means one hour from now.
                user.SessionTokens = new CognitoUserSession(null, null, refreshToken, DateTime.Now, DateTime.Now.AddSeconds(tokenSecondsValidity));

                var authRequest = new InitiateRefreshTokenAuthRequest()
                {
                    AuthFlowType = AuthFlowType.REFRESH_TOKEN_AUTH
                };

                // On success the response carries fresh tokens. Any exception, such as a rejected
                // refresh token, is caught below and returned as Failure.
                var amazonResponse = await user.StartWithRefreshTokenAuthAsync(authRequest).ConfigureAwait(false);

                return AmazonCognitoTokenDto.Success(amazonResponse);
            }
            catch (Exception ex)
            {
                return AmazonCognitoTokenDto.Failure(ex);
            }
        }
    }
}
