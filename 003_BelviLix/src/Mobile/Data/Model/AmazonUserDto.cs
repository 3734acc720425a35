/*
 * Pairs a validity flag and an exception with a Cognito GetUserResponse. The private constructor
 * limits creation to inside this class, and the private setters keep all three properties
 * read-only to callers.
 */
using System;

using Amazon.CognitoIdentityProvider.Model;

namespace BelviLix.Mobile.Data.Model
{
    public class AmazonUserDto
    {
        private AmazonUserDto(
            bool isValid, 
            Exception error, 
            GetUserResponse userResponse)
        {
            IsValid = isValid;
            Error = error;
            UserResponse = userResponse;
        }

        public bool IsValid { get; private set; }
        public Exception Error { get; private set; }
        public GetUserResponse UserResponse { get; private set; }

    }

}
