namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Login result from IAuthenticatedHttpClient
    /// </summary>
    public class Login
    {
        /// <summary>
        /// Login result values
        /// </summary>
        public LoginResult Result { get; private set; }

        /// <summary>
        /// Optional error description
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// Session Id for MFA challange
        /// <see cref="Login.RequiresMFA(MFAType, string)"/>
        /// </summary>
        public string MFASesionId { get; private set; } //result from HTTP call

        public MFAType MFAType { get; private set; }

        /// <summary>
        /// The challenge the log-in waits on: an SMS code when it requires SMS MFA.
        /// </summary>
        public ChallengeTypes Status => Result == LoginResult.RequiresMFA && MFAType == MFAType.Sms ? ChallengeTypes.SMS_MFA : ChallengeTypes.None;

        /// <summary>
        /// Private, so a Login can only be created through the static factories below, which keep
        /// Result, Error and the MFA fields consistent.
        /// </summary>
        Login(LoginResult result, string error, MFAType mfaType, string sessionId)
        {
            Result = result;
            Error = error;
            MFAType = mfaType;
            MFASesionId = sessionId;
        }

        /// <summary>
        /// Indicate that login was successfull
        /// </summary>
        public static Login Success()
        {
            return new Login(LoginResult.Success, null, MFAType.None, null);
        }

        /// <summary>
        /// Indicate tha MFA is required to complete login
        /// </summary>
        /// <param name="mfaType">Valid MFA required to complete login</param>
        /// <param name="sessionId">Session Id to be used for response challange</param>
        /// <returns>Instance of Login</returns>
        public static Login RequiresMFA(MFAType mfaType, string sessionID)
        {
            // Error stays null. The caller answers the challenge using the type and session id.
            return new Login(LoginResult.RequiresMFA, null, mfaType, sessionID);
        }

        /// <summary>
        /// Indicate general login failure
        /// </summary>
        public static Login GeneralError()
        {
            // Fixed message that does not reveal which credential was wrong.
            return new Login(LoginResult.Failed, "Incorrect credentials", MFAType.None, null);
        }

        /// <summary>
        /// Indicate special error for users without keys
        /// </summary>
        public static Login NoKeys(string userEmail)
        {
            // A null email is shown as "unknown-email" instead of an empty name.
            return new Login(LoginResult.Failed, $"No accounts linked to user: {userEmail ?? "unknown-email"}", MFAType.None, null);
        }

        /// <summary>
        /// Indicate specific login failure
        /// </summary>
        /// <param name="error">Details regarding login failure</param>
        public static Login Failure(string error)
        {
            return new Login(LoginResult.Failed, error, MFAType.None, null);
        }

        /// <summary>
        /// Indeicate specific login failure when we are in mfa challange
        /// </summary>
        /// <param name="error">Details regarding login failure</param>
        /// <param name="type">MFA Type</param>
        /// <param name="sessionId">Session Id</param>
        public static Login MFAFailure(string error, MFAType type, string sessionId)
        {
            // Unlike Failure, this keeps the MFA type and session so the challenge can be retried.
            return new Login(LoginResult.Failed, error, type, sessionId);
        }
    }
}
