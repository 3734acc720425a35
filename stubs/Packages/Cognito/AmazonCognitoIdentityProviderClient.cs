// Stand-in for Amazon.CognitoIdentityProvider's client (the sign-in service, not served here): the
// calls the code makes, each answered by the server stand-in.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider
{
    public class AmazonCognitoIdentityProviderClient
    {
        /// <summary>
        /// Credentials and region are ignored here, while the library's client signs its calls with
        /// them and sends them to that region's endpoint; every call below goes through
        /// CognitoTransport instead.
        /// </summary>
        public AmazonCognitoIdentityProviderClient(AWSCredentials credentials, RegionEndpoint region)
        {
        }

        private static Dictionary<string, string> ToMap(List<AttributeType> attributes)
        {
            return (attributes ?? new List<AttributeType>()).ToDictionary(a => a.Name, a => a.Value);
        }

        public async Task<SignUpResponse> SignUpAsync(SignUpRequest request)
        {
            await CognitoTransport.PostAsync("SignUp", new { request.Username, request.Password, UserAttributes = ToMap(request.UserAttributes) });
            // The status is fixed at OK once the post returns, whereas the library's response
            // carries the code the service sent.
            return new SignUpResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<ConfirmSignUpResponse> ConfirmSignUpAsync(ConfirmSignUpRequest request)
        {
            await CognitoTransport.PostAsync("ConfirmSignUp", new { request.Username, Code = request.ConfirmationCode });
            return new ConfirmSignUpResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<ResendConfirmationCodeResponse> ResendConfirmationCodeAsync(ResendConfirmationCodeRequest request)
        {
            await CognitoTransport.PostAsync("ResendConfirmationCode", new { request.Username });
            return new ResendConfirmationCodeResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<ForgotPasswordResponse> ForgotPasswordAsync(ForgotPasswordRequest request)
        {
            await CognitoTransport.PostAsync("ForgotPassword", new { request.Username });
            return new ForgotPasswordResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<ConfirmForgotPasswordResponse> ConfirmForgotPasswordAsync(ConfirmForgotPasswordRequest request)
        {
            await CognitoTransport.PostAsync("ConfirmForgotPassword", new { request.Username, Code = request.ConfirmationCode, request.Password });
            return new ConfirmForgotPasswordResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<AssociateSoftwareTokenResponse> AssociateSoftwareTokenAsync(AssociateSoftwareTokenRequest request)
        {
            var json = await CognitoTransport.PostAsync("AssociateSoftwareToken", new { request.AccessToken });
            // Only SecretCode is read, while the library's response also carries a Session.
            return new AssociateSoftwareTokenResponse { SecretCode = json["SecretCode"]?.GetValue<string>(), HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<VerifySoftwareTokenResponse> VerifySoftwareTokenAsync(VerifySoftwareTokenRequest request)
        {
            var json = await CognitoTransport.PostAsync("VerifySoftwareToken", new { request.AccessToken, request.UserCode });
            return new VerifySoftwareTokenResponse { Status = json["Status"]?.GetValue<string>(), HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<GetUserAttributeVerificationCodeResponse> GetUserAttributeVerificationCodeAsync(GetUserAttributeVerificationCodeRequest request)
        {
            var json = await CognitoTransport.PostAsync("GetUserAttributeVerificationCode", new { request.AccessToken, request.AttributeName });
            var details = json["CodeDeliveryDetails"];
            return new GetUserAttributeVerificationCodeResponse
            {
                CodeDeliveryDetails = new CodeDeliveryDetailsType
                {
                    AttributeName = details?["AttributeName"]?.GetValue<string>(),
                    DeliveryMedium = details?["DeliveryMedium"]?.GetValue<string>(),
                    Destination = details?["Destination"]?.GetValue<string>()
                },
                HttpStatusCode = HttpStatusCode.OK
            };
        }

        public async Task<VerifyUserAttributeResponse> VerifyUserAttributeAsync(VerifyUserAttributeRequest request)
        {
            await CognitoTransport.PostAsync("VerifyUserAttribute", new { request.AccessToken, request.AttributeName, request.Code });
            return new VerifyUserAttributeResponse { HttpStatusCode = HttpStatusCode.OK };
        }

        public async Task<UpdateUserAttributesResponse> UpdateUserAttributesAsync(UpdateUserAttributesRequest request)
        {
            await CognitoTransport.PostAsync("UpdateUserAttributes", new { request.AccessToken, UserAttributes = ToMap(request.UserAttributes) });
            return new UpdateUserAttributesResponse { HttpStatusCode = HttpStatusCode.OK };
        }
    }

    /// <summary>
    /// The challenges a sign-in can answer with.
    /// </summary>
    public sealed class ChallengeNameType
    {
        /// <summary>
        /// Only two challenge names are defined here, where the library defines many; FindValue
        /// still gives a new instance for any other name, as the library does.
        /// </summary>
        public static readonly ChallengeNameType SMS_MFA = new ChallengeNameType("SMS_MFA");
        public static readonly ChallengeNameType SOFTWARE_TOKEN_MFA = new ChallengeNameType("SOFTWARE_TOKEN_MFA");

        private ChallengeNameType(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static ChallengeNameType FindValue(string value)
        {
            if (value == null)
                return null;
            return value == SMS_MFA.Value ? SMS_MFA : value == SOFTWARE_TOKEN_MFA.Value ? SOFTWARE_TOKEN_MFA : new ChallengeNameType(value);
        }

        public override string ToString() => Value;
    }

    public sealed class AuthFlowType
    {
        public static readonly AuthFlowType REFRESH_TOKEN_AUTH = new AuthFlowType("REFRESH_TOKEN_AUTH");

        private AuthFlowType(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override string ToString() => Value;
    }
}
