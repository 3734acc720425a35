/*
 * Wraps a Cognito PasswordResetRequiredException as the inner exception, so callers catch this
 * type with the original cause attached.
 */
using System;

namespace BelviLix.Data
{
    public class BelvilixPasswordResetRequiredException : Exception
    {
        public BelvilixPasswordResetRequiredException(Amazon.CognitoIdentityProvider.Model.PasswordResetRequiredException amazonEx, string message)
            : base(message, amazonEx)
        {

        }
    }
}
