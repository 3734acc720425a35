/*
 * Implements every sign-in and account call as an immediate failure. Each returns an already
 * completed task and makes no network call, carrying the one shared NotSupportedException. The
 * token and secret-code calls wrap the exception itself in a failure DTO, while the REST-style
 * calls pass only its message text.
 */
using System;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider;
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Mobile.Data.Amazon
{
    /// <summary>
    /// The SDK signs no one in: every sign-in and account call fails with the same reason.
    /// </summary>
    public partial class SDKMockAmazonCognitoTokenProvider
    {
        /// <summary>
        /// This single instance is shared by every call. It is only handed to the failure results
        /// and is never thrown here.
        /// </summary>
        private static readonly NotSupportedException NoSignIn = new NotSupportedException("The SDK has no sign-in");

        /// <summary>
        /// The arguments are ignored, so no input, null included, changes the outcome.
        /// </summary>
        public Task<AmazonCognitoTokenDto> InitAuth(string username, string password) => Task.FromResult(AmazonCognitoTokenDto.Failure(NoSignIn));

        public Task<AmazonCognitoTokenDto> ConfirmMFA(string username, string sessionId, string code, ChallengeNameType challengeNameType) => Task.FromResult(AmazonCognitoTokenDto.Failure(NoSignIn));

        public Task<AmazonRestResult> ResetPasswordAsync(string username) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonRestResult> RegisterAsync(string username, string password) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonRestResult> ConfirmRegistrationAsync(string username, string code) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonRestResult> ResendConfirmationCodeAsync(string username) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonRestResult> ConfirmForgotPasswordAsync(string username, string password, string code) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonSecretCodeDto> GetSecretCodeAsync(UserTokens userTokens) => Task.FromResult(AmazonSecretCodeDto.Failure(NoSignIn));

        public Task<AmazonRestResult> SetSoftwareMFA(UserTokens userTokens, string confirmationCode) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        public Task<AmazonRestResult> UpdateUserAttributesAsync(UserTokens userTokens, System.Collections.Generic.Dictionary<string, string> userAttributes) => Task.FromResult(AmazonRestResult.Failure(NoSignIn.Message));

        /// <summary>
        /// Refreshing fails the same way, so a caller holding a refresh token gets no new token.
        /// </summary>
        public Task<AmazonCognitoTokenDto> RefreshToken(string refreshToken, string username, double tokenSecondsValidity) => Task.FromResult(AmazonCognitoTokenDto.Failure(NoSignIn));
    }
}
