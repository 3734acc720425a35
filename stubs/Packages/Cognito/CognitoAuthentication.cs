// Stand-in for Amazon.Extensions.CognitoAuthentication (not served here): the user pool, the user
// and its sign-in flows (password, MFA answer, refresh), each answered by the server stand-in.
using System;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.Extensions.CognitoAuthentication
{
    public class CognitoUserPool
    {
        public CognitoUserPool(string poolID, string clientID, AmazonCognitoIdentityProviderClient provider)
        {
        }
    }

    public class CognitoUserSession
    {
        /// <summary>
        /// The issued and expiration times are dropped here, while the library's session keeps them
        /// as IssuedTime and ExpirationTime and checks them in IsValid.
        /// </summary>
        public CognitoUserSession(string idToken, string accessToken, string refreshToken, DateTime issuedTime, DateTime expirationTime)
        {
            IdToken = idToken;
            AccessToken = accessToken;
            RefreshToken = refreshToken;
        }

        public string IdToken { get; }
        public string AccessToken { get; }
        public string RefreshToken { get; }
    }

    public class InitiateSrpAuthRequest
    {
        public string Password { get; set; }
    }

    public class RespondToMfaRequest
    {
        public string SessionID { get; set; }
        public string MfaCode { get; set; }
        public ChallengeNameType ChallengeNameType { get; set; }
    }

    public class InitiateRefreshTokenAuthRequest
    {
        public AuthFlowType AuthFlowType { get; set; }
    }

    public class AuthFlowResponse
    {
        public string SessionID { get; set; }
        public ChallengeNameType ChallengeName { get; set; }
        public AuthenticationResultType AuthenticationResult { get; set; }
    }

    public class CognitoUser
    {
        public CognitoUser(string userName, string clientID, CognitoUserPool userPool, AmazonCognitoIdentityProviderClient provider)
        {
            UserID = userName;
        }

        public string UserID { get; }
        public CognitoUserSession SessionTokens { get; set; }

        public async Task<AuthFlowResponse> StartWithSrpAuthAsync(InitiateSrpAuthRequest request)
        {
            // The library runs SRP, sending only values derived from the password over two calls;
            // this stub posts the password itself in one call.
            var json = await CognitoTransport.PostAsync("InitiateAuth", new { Username = UserID, request.Password });
            return Read(json);
        }

        public async Task<AuthFlowResponse> RespondToMfaAuthAsync(RespondToMfaRequest request)
        {
            var json = await CognitoTransport.PostAsync("RespondToAuthChallenge", new { Username = UserID, Session = request.SessionID, ChallengeName = request.ChallengeNameType?.Value, Code = request.MfaCode });
            return Read(json);
        }

        public async Task<AuthFlowResponse> StartWithRefreshTokenAuthAsync(InitiateRefreshTokenAuthRequest request)
        {
            var json = await CognitoTransport.PostAsync("RefreshAuth", new { Username = UserID, SessionTokens?.RefreshToken });
            return Read(json);
        }

        private AuthFlowResponse Read(System.Text.Json.Nodes.JsonObject json)
        {
            var response = new AuthFlowResponse
            {
                SessionID = json["Session"]?.GetValue<string>(),
                ChallengeName = ChallengeNameType.FindValue(json["ChallengeName"]?.GetValue<string>()),
                AuthenticationResult = CognitoTransport.ReadAuthenticationResult(json),
            };
            if (response.AuthenticationResult != null)
                SessionTokens = new CognitoUserSession(response.AuthenticationResult.IdToken, response.AuthenticationResult.AccessToken,
                    response.AuthenticationResult.RefreshToken ?? SessionTokens?.RefreshToken, DateTime.Now, DateTime.Now.AddSeconds(response.AuthenticationResult.ExpiresIn));
            return response;
        }
    }
}
