/*
 * A password confirmation runs first. It signs in with the persisted e-mail and stores the Login,
 * and a RequiresMFA result swaps the popup to the code panel. The code confirmation reads the MFA
 * session id and type from that stored Login, so it depends on a prior password step. Either
 * success closes the popup and then runs the callback. The Loading flag is shared by both commands
 * and ignores taps while a call runs.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Signs the user in again when the refresh token has expired: the password, then the MFA code
    /// when the account asks for one; on success the popup closes and the caller's work runs again.
    /// </summary>
    public class MFALoginConfirmationViewModel : PopupViewModel
    {
        private readonly IAuthenticationService authenticationService;
        /// <summary>
        /// The callback may be null. It runs only after the popup has closed.
        /// </summary>
        private readonly Func<Task> onConfirmed;

        /// <summary>
        /// The password step sets this field, and the code step reads it.
        /// </summary>
        private Login loginResult;
        private bool _loading;
        private bool _isMFAConfirmationCodeContentVisible;
        private string _password;
        private string _passwordErrorText;
        private string _confirmCode;
        private string _confirmCodeErrorText;
        private string _codeMessage;

        public MFALoginConfirmationViewModel(IAuthenticationService authenticationService, IUserService userService, string messageText, Func<Task> onConfirmed)
        {
            this.authenticationService = authenticationService;
            this.onConfirmed = onConfirmed;
            MessageText = messageText;
            // The e-mail is read once from storage and cannot be edited here.
            Email = userService.GetPersistedUserEmail();

            ConfirmPasswordCommand = new Command(async () => await ConfirmPasswordAsync());
            ConfirmCodeCommand = new Command(async () => await ConfirmCodeAsync());
        }

        public string MessageText { get; }

        public string Email { get; }

        public string Password { get => _password; set => SetProperty(ref _password, value); }

        public string ConfirmCode { get => _confirmCode; set => SetProperty(ref _confirmCode, value); }

        public string CodeMessage { get => _codeMessage; set => SetProperty(ref _codeMessage, value); }

        public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }

        /// <summary>
        /// The setter also raises IsPasswordContentVisible, so the two panels always swap together.
        /// </summary>
        public bool IsMFAConfirmationCodeContentVisible
        {
            get => _isMFAConfirmationCodeContentVisible;
            set
            {
                SetProperty(ref _isMFAConfirmationCodeContentVisible, value);
                RaisePropertyChanged(nameof(IsPasswordContentVisible));
            }
        }

        public bool IsPasswordContentVisible => !IsMFAConfirmationCodeContentVisible;

        public string PasswordErrorText
        {
            get => _passwordErrorText;
            set { SetProperty(ref _passwordErrorText, value); RaisePropertyChanged(nameof(IsPasswordErrorVisible)); }
        }

        public bool IsPasswordErrorVisible => !string.IsNullOrWhiteSpace(PasswordErrorText);

        public string ConfirmCodeErrorText
        {
            get => _confirmCodeErrorText;
            set { SetProperty(ref _confirmCodeErrorText, value); RaisePropertyChanged(nameof(IsConfirmCodeErrorVisible)); }
        }

        public bool IsConfirmCodeErrorVisible => !string.IsNullOrWhiteSpace(ConfirmCodeErrorText);

        public Command ConfirmPasswordCommand { get; }

        public Command ConfirmCodeCommand { get; }

        private async Task ConfirmPasswordAsync()
        {
            // The commands have no can-execute, so this flag drops repeated taps.
            if (Loading) return;
            // A previous error is cleared before the new check.
            PasswordErrorText = string.Empty;
            if (string.IsNullOrWhiteSpace(Password))
            {
                PasswordErrorText = "Please enter your password";
                return;
            }

            Loading = true;
            try
            {
                // The result is kept in the field because a RequiresMFA answer carries what the
                // code step needs.
                loginResult = await Task.Run(() => authenticationService.LoginAsync(Email, Password, false));
                switch (loginResult.Result)
                {
                    case LoginResult.Success:
                        await CloseAndContinueAsync();
                        break;
                    case LoginResult.RequiresMFA:
                        // The SMS type gets the text-message wording, and any other type gets the
                        // authenticator-app wording.
                        CodeMessage = loginResult.MFAType == MFAType.Sms
                            ? "A confirmation code has been sent to you by SMS. Type the confirmation code into the field below."
                            : "Type the confirmation code from your Multi Factor Authentication (MFA) app into the field below.";
                        IsMFAConfirmationCodeContentVisible = true;
                        break;
                    default:
                        // Any other result shows the service's error under the password field, and
                        // the password panel stays.
                        PasswordErrorText = loginResult.Error;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                // A fixed message replaces the exception details.
                PasswordErrorText = "An error occurred. Please contact customer support";
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task ConfirmCodeAsync()
        {
            if (Loading) return;
            // Same pattern as the password step: clear the error, validate, then call the service.
            ConfirmCodeErrorText = string.Empty;
            if (string.IsNullOrWhiteSpace(ConfirmCode))
            {
                ConfirmCodeErrorText = "Please enter the code to verify";
                return;
            }

            Loading = true;
            try
            {
                // Reaching this call before a RequiresMFA password result leaves the field null.
                // The resulting exception is caught, and the generic error is shown.
                var confirmResult = await Task.Run(() => authenticationService.ConfirmCodeAsync(loginResult.MFASesionId, ConfirmCode, loginResult.MFAType, false));
                // Any result but Success shows the service's error and keeps the code panel open
                // for another try.
                if (confirmResult.Result == LoginResult.Success)
                    await CloseAndContinueAsync();
                else
                    ConfirmCodeErrorText = confirmResult.Error;
            }
            catch (Exception ex)
            {
                LogError(ex);
                ConfirmCodeErrorText = "An error occurred. Please contact customer support";
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Both steps share this ending.
        /// </summary>
        private async Task CloseAndContinueAsync()
        {
            // The popup closes first, so the work run again by the callback does not sit under it.
            await HandleClosePopup();
            if (onConfirmed != null)
                await onConfirmed();
        }
    }
}
