/*
 * Carries the outcome of a key check as a success flag and a message; the private constructor
 * means instances come only from the three factory methods, and only Success reports true, with an
 * empty message.
 */
using Amazon.CognitoIdentityProvider;
using System.Net.Http;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public class KeysValidation
    {
        public bool IsSuccess { get; private set; }
        public string Message { get; private set; }

        private KeysValidation(bool success, string message)
        {
            IsSuccess = success;
            Message = message;
        }

        public static KeysValidation Success()
        {
            return new KeysValidation(true, string.Empty);
        }

        public static KeysValidation GeneralError()
        {
            return new KeysValidation(false, "Incorrect credentials");
        }

        /// <summary>
        /// A null email appears as "unknown-email" instead of leaving a blank in the message.
        /// </summary>
        public static KeysValidation NoKeys(string userEmail)
        {
            return new KeysValidation(false, $"No accounts linked to user: {userEmail ?? "unknown-email"}");
        }

    }
}
