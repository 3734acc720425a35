/*
 * Immutable outcome of a password reset, built only through its two factories because the
 * constructor is private; success carries an empty error message rather than null.
 */
using BelviLix.Domain.Models;
namespace BelviLix.Domain.Services
{
    public class PasswordResetResult
    {
        public bool IsSuccess { get; private set; }
        public string ErrorMessage { get; private set; }

        private PasswordResetResult(bool _isSuccess, string _errorMessage)
        {
            this.IsSuccess = _isSuccess;
            this.ErrorMessage = _errorMessage;
        }

        public static PasswordResetResult Success()
        {
            return new PasswordResetResult(true, "");
        }

        public static PasswordResetResult WithError(string errorMessage)
        {
            return new PasswordResetResult(false, errorMessage);
        }
    }
}
