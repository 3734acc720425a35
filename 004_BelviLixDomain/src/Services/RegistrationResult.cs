/*
 * Immutable outcome of a registration step, created only through the static factories, each of
 * which pairs a success flag and an error message with the next action the caller should take.
 */
using BelviLix.Domain.Models;
namespace BelviLix.Domain.Services
{
    public class RegistrationResult
    {
        public bool IsSuccess { get; private set; }
        public string ErrorMessage { get; private set; }
        public RegistrationAction Action { get; private set; }
        public bool HasAction { get; private set; }

        private RegistrationResult(bool _isSuccess, string _errorMessage, RegistrationAction _action)
        {
            this.IsSuccess = _isSuccess;
            this.ErrorMessage = _errorMessage;
            this.Action = _action;
            // HasAction is derived here; only ConfirmRegistration yields true, which tells the
            // caller that a confirmation code must be entered.
            this.HasAction = _action != RegistrationAction.None;
        }

        public static RegistrationResult ConfirmRegistration()
        {
            return new RegistrationResult(true, "", RegistrationAction.ConfirmWithCode);
        }

        public static RegistrationResult RegistrationConfirmed()
        {
            return new RegistrationResult(true, "", RegistrationAction.None);
        }

        /// <summary>
        /// Holds exactly the same state as RegistrationConfirmed, so callers cannot tell the two
        /// apart from the result alone.
        /// </summary>
        public static RegistrationResult CodeResent()
        {
            return new RegistrationResult(true, "", RegistrationAction.None);
        }

        /// <summary>
        /// Errors never carry an action, so HasAction is false.
        /// </summary>
        public static RegistrationResult WithError(string errorMessage)
        {
            return new RegistrationResult(false, errorMessage, RegistrationAction.None);
        }
    }
}
