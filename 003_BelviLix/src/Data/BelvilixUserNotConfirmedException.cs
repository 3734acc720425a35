/*
 * Wraps a Cognito UserNotConfirmedException as the inner exception under a caller-supplied
 * message, so callers can catch this type without referencing Cognito.
 */
using System;

using BelviLix.Common;

namespace BelviLix.Data
{
    public class BelvilixUserNotConfirmedException : System.Exception
    {
        public BelvilixUserNotConfirmedException(Amazon.CognitoIdentityProvider.Model.UserNotConfirmedException amazonEx, string message)
            : base(message, amazonEx)
        {

        }
    }
}
