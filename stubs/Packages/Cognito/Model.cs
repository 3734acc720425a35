// Stand-in for Amazon.CognitoIdentityProvider.Model (not served here): the requests, responses and
// exceptions the code uses.
using System.Collections.Generic;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider.Model
{
    public class AttributeType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class AuthenticationResultType
    {
        public string IdToken { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public int ExpiresIn { get; set; }
    }

    public class SignUpRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public List<AttributeType> UserAttributes { get; set; } = new List<AttributeType>();
    }

    /// <summary>
    /// Empty here, whereas the SDK's SignUpResponse also carries UserConfirmed, UserSub and
    /// CodeDeliveryDetails, so a sign-up through this stub reports none of them.
    /// </summary>
    public class SignUpResponse : AmazonWebServiceResponse
    {
    }

    public class ConfirmSignUpRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
        public string ConfirmationCode { get; set; }
    }

    public class ConfirmSignUpResponse : AmazonWebServiceResponse
    {
    }

    public class ResendConfirmationCodeRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// Empty here, unlike the SDK's, which carries CodeDeliveryDetails saying where the new code
    /// was sent.
    /// </summary>
    public class ResendConfirmationCodeResponse : AmazonWebServiceResponse
    {
    }

    public class ForgotPasswordRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// Empty here, unlike the SDK's, which carries CodeDeliveryDetails for the reset code.
    /// </summary>
    public class ForgotPasswordResponse : AmazonWebServiceResponse
    {
    }

    public class ConfirmForgotPasswordRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ConfirmationCode { get; set; }
    }

    public class ConfirmForgotPasswordResponse : AmazonWebServiceResponse
    {
    }

    public class AssociateSoftwareTokenRequest
    {
        public string AccessToken { get; set; }
    }

    public class AssociateSoftwareTokenResponse : AmazonWebServiceResponse
    {
        public string SecretCode { get; set; }
    }

    public class VerifySoftwareTokenRequest
    {
        public string AccessToken { get; set; }
        public string FriendlyDeviceName { get; set; }
        public string UserCode { get; set; }
    }

    public class VerifySoftwareTokenResponse : AmazonWebServiceResponse
    {
        /// <summary>
        /// A plain string here; in the SDK this Status is a VerifySoftwareTokenResponseType with
        /// the values SUCCESS and ERROR.
        /// </summary>
        public string Status { get; set; }
    }

    public class UpdateUserAttributesRequest
    {
        public string AccessToken { get; set; }
        public List<AttributeType> UserAttributes { get; set; } = new List<AttributeType>();
    }

    public class UpdateUserAttributesResponse : AmazonWebServiceResponse
    {
    }

    public class GetUserAttributeVerificationCodeRequest
    {
        public string AccessToken { get; set; }
        public string AttributeName { get; set; }
    }

    public class CodeDeliveryDetailsType
    {
        public string AttributeName { get; set; }
        public string DeliveryMedium { get; set; }
        public string Destination { get; set; }
    }

    public class GetUserAttributeVerificationCodeResponse : AmazonWebServiceResponse
    {
        public CodeDeliveryDetailsType CodeDeliveryDetails { get; set; }
    }

    public class VerifyUserAttributeRequest
    {
        public string AccessToken { get; set; }
        public string AttributeName { get; set; }
        public string Code { get; set; }
    }

    public class VerifyUserAttributeResponse : AmazonWebServiceResponse
    {
    }

    public class GetUserResponse : AmazonWebServiceResponse
    {
        public string Username { get; set; }
        public List<AttributeType> UserAttributes { get; set; } = new List<AttributeType>();
    }

    public class AmazonCognitoIdentityProviderException : AmazonServiceException
    {
        public AmazonCognitoIdentityProviderException(string message) : base(message) { }
    }

    public class NotAuthorizedException : AmazonCognitoIdentityProviderException { public NotAuthorizedException(string message) : base(message) { } }
    public class UserNotFoundException : AmazonCognitoIdentityProviderException { public UserNotFoundException(string message) : base(message) { } }
    public class UserNotConfirmedException : AmazonCognitoIdentityProviderException { public UserNotConfirmedException(string message) : base(message) { } }
    public class CodeMismatchException : AmazonCognitoIdentityProviderException { public CodeMismatchException(string message) : base(message) { } }
    public class ExpiredCodeException : AmazonCognitoIdentityProviderException { public ExpiredCodeException(string message) : base(message) { } }
    public class UsernameExistsException : AmazonCognitoIdentityProviderException { public UsernameExistsException(string message) : base(message) { } }
    public class AliasExistsException : AmazonCognitoIdentityProviderException { public AliasExistsException(string message) : base(message) { } }
    public class InvalidPasswordException : AmazonCognitoIdentityProviderException { public InvalidPasswordException(string message) : base(message) { } }
    public class LimitExceededException : AmazonCognitoIdentityProviderException { public LimitExceededException(string message) : base(message) { } }
    public class InvalidParameterException : AmazonCognitoIdentityProviderException { public InvalidParameterException(string message) : base(message) { } }
    public class PasswordResetRequiredException : AmazonCognitoIdentityProviderException { public PasswordResetRequiredException(string message) : base(message) { } }
    public class TooManyFailedAttemptsException : AmazonCognitoIdentityProviderException { public TooManyFailedAttemptsException(string message) : base(message) { } }
    public class CodeDeliveryFailureException : AmazonCognitoIdentityProviderException { public CodeDeliveryFailureException(string message) : base(message) { } }
}
