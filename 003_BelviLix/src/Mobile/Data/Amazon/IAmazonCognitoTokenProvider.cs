/*
 * Declares the asynchronous Amazon Cognito operations the app relies on: sign-in with an optional
 * MFA step, sign-up and its confirmation, password reset, authenticator setup, attribute updates
 * and token refresh. Sign-in, MFA and refresh calls return token data. Account calls return an
 * AmazonRestResult. Calls on behalf of a signed-in user take its UserTokens.
 */
using Amazon.CognitoIdentityProvider;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Model;
using System.Threading.Tasks;

namespace BelviLix.Mobile.Data.Amazon
{
    public interface IAmazonCognitoTokenProvider
    {
        Task<AmazonCognitoTokenDto> InitAuth(string username, string password);

        /// <summary>
        /// The sessionId and challengeNameType identify the pending Cognito challenge that the code
        /// answers.
        /// </summary>
        Task<AmazonCognitoTokenDto> ConfirmMFA(string username, string sessionId, string code, ChallengeNameType challengeNameType);

        Task<AmazonRestResult> ResetPasswordAsync(string username);

        Task<AmazonRestResult> RegisterAsync(string username, string password);

        Task<AmazonRestResult> ConfirmRegistrationAsync(string username, string code);

        Task<AmazonRestResult> ResendConfirmationCodeAsync(string username);

        Task<AmazonRestResult> ConfirmForgotPasswordAsync(string username, string password, string code);

        Task<AmazonSecretCodeDto> GetSecretCodeAsync(UserTokens userTokens);

        Task<AmazonRestResult> SetSoftwareMFA(UserTokens userTokens, string confirmationCode);

        Task<AmazonRestResult> UpdateUserAttributesAsync(UserTokens userTokens, System.Collections.Generic.Dictionary<string, string> userAttributes);

        Task<AmazonCognitoTokenDto> RefreshToken(string refreshToken, string username, double tokenSecondsValidity);
    }
}
