using BelviLix.Domain.Models;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// Sign-in, registration, password reset, multi-factor and token lifetime.
    /// </summary>
    public interface IAuthenticationService
    {
        /// <summary>
        /// Can return a login that still needs a multi-factor code.
        /// </summary>
        Task<Login> LoginAsync(string userEmail, string password, bool validateKeys);
        
        Task<Login> LoginWithRefreshTokenAsync(string userEmail, string refreshToken);

        /// <summary>
        /// Finishes a login that required a code; the session id links it to that attempt.
        /// </summary>
        Task<Login> ConfirmCodeAsync(string sessionId, string code, MFAType mfaType, bool validateKeys);
        
        /// <summary>
        /// By default also stores the principal found; pass false to only check the keys.
        /// </summary>
        Task<KeysValidation> KeysValidationAsync(string idToken, bool savePrincipal = true);

        Task<AuthDto> AuthenticateAsync(string token);

        Task<bool> LogoutAsync();

        Task<RegistrationResult> RegisterAsync(string userEmail, string password);

        Task<RegistrationResult> ConfirmRegistrationAsync(string userEmail, string numericCode);

        Task<RegistrationResult> ResendConfirmationCodeAsync(string userEmail);

        Task<PasswordResetResult> SendPasswordResetEmailAsync(string email);

        /// <summary>
        /// The code is the one sent by the reset email.
        /// </summary>
        Task<PasswordResetResult> ConfirmPasswordReset(string email, string newPassword, string cognitoCode);

        Task<ServiceResult<ValidateKeyResultType>> TryValidateKey(string dba);

        /// <summary>
        /// Returns the secret used to set up an authenticator app.
        /// </summary>
        Task<ServiceResult<string>> GetSecretCodeAsync();

        Task<ServiceResult> VerifySoftwareMFAAsync(string confirmationCode);

        Task<ServiceResult> ClearPhoneNumberOnAmazonAsync();

        Task<ServiceResult> RefreshTokens();

        Task<UserTokens> GetUserTokensAsync();

        Task<bool> ClearUserTokensAsync();

        Task<bool> IsTokensValid();

        Task ExtendTokens();

        /// <summary>
        /// Keeps on the device whether the user has set MFA up.
        /// </summary>
        Task<bool> PersistIsMFASetup(bool isMFASetup);

        /// <summary>
        /// The terms the user is asked to accept, each a JSON document naming its version ("SPA").
        /// </summary>
        Task<ServiceResult<System.Collections.Generic.List<string>>> RetrieveTermsAndConditions();

        /// <summary>
        /// Renews the session's tokens; true while the user stays signed in. AuthResponseRetrieved follows.
        /// </summary>
        Task<bool> GetAsync();

        event System.EventHandler AuthResponseRetrieved;
    }
}
