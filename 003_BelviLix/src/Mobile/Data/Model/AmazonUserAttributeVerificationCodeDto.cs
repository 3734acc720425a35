/*
 * Pairs a validity flag and an exception with a Cognito GetUserAttributeVerificationCodeResponse.
 * The constructor is private, so instances can only be created inside this class. All three
 * properties have private setters, which makes them read-only to callers.
 */
using System;

using Amazon.CognitoIdentityProvider.Model;

namespace BelviLix.Mobile.Data.Model
{
    public class AmazonUserAttributeVerificationCodeDto
    {
        private AmazonUserAttributeVerificationCodeDto(
            bool isValid, 
            Exception error, 
            GetUserAttributeVerificationCodeResponse response)
        {
            IsValid = isValid;
            Error = error;
            data = response;
        }

        public bool IsValid { get; private set; }
        public Exception Error { get; private set; }
        public GetUserAttributeVerificationCodeResponse data { get; private set; }

    }

}
