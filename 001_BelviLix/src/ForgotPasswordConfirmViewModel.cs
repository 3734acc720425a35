/*
 * Drives the second step of password reset, where the user enters the emailed code and the new
 * password twice. Text-changed commands store each field and set its validity flag. A
 * PropertyChanged handler keeps the match flag current and refreshes the save command when any
 * flag changes. Saving and resending call the authentication service on a worker thread, then show
 * the outcome on the main thread. Email must be assigned before either call, since both pass it to
 * the service.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public class ForgotPasswordConfirmViewModel : BaseViewModel
    {
        readonly IAuthenticationService authenticationService;
        public ForgotPasswordConfirmViewModel(IAuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService;
            GoToLoginCommand = new Command(() =>
            {
                App.UseLoginScreen();
            });
            ResendCodeCommand = new Command(HandleResentCode);
            // Save is enabled only while the password is non-blank, the confirmation matches it
            // and the code is non-blank; the PropertyChanged handler below re-queries this.
            SaveNewPasswordCommand = new Command(HandleSaveNewPassword, () => CanExecuteSaveNewPassword);
            PasswordTextChangedCommand = new Command<TextChangedEventArgs>(args => HandlePasswordTextChanged(args));
            ConfirmPasswordTextChangedCommand = new Command<TextChangedEventArgs>(args => HandleConfirmPasswordTextChanged(args));
            CodeTextChangedCommand = new Command<TextChangedEventArgs>(args =>
            {
                // Trims the entry, so " 4821 " is stored as "4821". A null event or null text
                // becomes empty, which marks the code invalid.
                var text = args?.NewTextValue?.Trim() ?? string.Empty;
                Code = text;
            });
            TogglePasswordVisibleCommand = new Command(() =>
            {
                PasswordHidden = !PasswordHidden;
            });
            ToggleConfirmPasswordVisibleCommand = new Command(() =>
            {
                ConfirmPasswordHidden = !ConfirmPasswordHidden;
            });
            // Subscribed after the commands exist, so the handler can refresh
            // SaveNewPasswordCommand. Both visibility flags then start out hidden.
            this.PropertyChanged += ForgotPasswordConfirmViewModel_PropertyChanged;
            PasswordHidden = true;
            ConfirmPasswordHidden = true;
        }

        void ForgotPasswordConfirmViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Recomputes the match flag when either password changes. Typing "abc" in both makes
            // it true; editing the first to "abcd" then makes it false again. Until the
            // confirmation has been typed, the flag stays false. A change to any of the three
            // validity flags re-queries the save command's CanExecute.
            switch(e.PropertyName)
            {
                case nameof(NewPassword):
                case nameof(ConfirmNewPassword):
                    if (ConfirmNewPassword != null)
                    {
                        ConfirmNewPasswordValid = ConfirmNewPassword.Equals(NewPassword);
                    }
                    break;
                    
                case nameof(PasswordValid):
                case nameof(ConfirmNewPasswordValid):
                case nameof(CodeValid):
                    SaveNewPasswordCommand?.ChangeCanExecute();
                    break;
            }
        }

        void HandlePasswordTextChanged(TextChangedEventArgs args)
        {
            NewPassword = args.NewTextValue;
            // Blank or whitespace-only passwords are invalid; no other strength rule is applied
            // here.
            PasswordValid = !string.IsNullOrWhiteSpace(NewPassword);
        }

        void HandleConfirmPasswordTextChanged(TextChangedEventArgs args)
        {
            ConfirmNewPassword = args.NewTextValue;
        }

        /// <summary>
        /// Bound as a command action, so it is async void and handles its own errors. Busy is set
        /// while the service call runs. On success a toast is shown and the login screen returns; a
        /// null result shows the generic message, and a failed result shows its ErrorMessage.
        /// </summary>
        async void HandleSaveNewPassword()
        {
            Busy = true;
            try
            {
                await Task.Run(async () =>
                {
                    var result = await authenticationService.ConfirmPasswordReset(Email, NewPassword, Code);
                    // BeginInvokeOnMainThread only queues this work, so the finally block can
                    // clear Busy before the toast or alert appears.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (result?.IsSuccess ?? false)
                        {
                            await ToastProvider.ShowSuccessToastAsync("Your old password was successfully updated with a new one");
                            App.UseLoginScreen();
                        }
                        else
                        {
                            await (result == null ? ReportPasswordResetGenericError() : ReportPasswordResetError(result.ErrorMessage));
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                // Exceptions from the service call surface here through the awaited Task.Run and
                // are logged before the generic alert is shown.
                LogMessage($"Generic error - {ex.Message}, inner error - {ex?.InnerException?.Message ?? "unknown"}");
                await ReportPasswordResetGenericError();
            }
            finally
            {
                Busy = false;
            }
        }

        async Task ReportPasswordResetGenericError()
        {
            await ReportPasswordResetError("There was a problem resetting your password. Please contact customer service: support@company.example");
        }

        async Task ReportPasswordResetError(string message)
        {
            await DisplayAlert("Password reset", message, "OK");
        }

        async void HandleResentCode()
        {
            try
            {
                ResendingCode = true;
                await Task.Run(async () =>
                {
                    var result = await authenticationService.ResendConfirmationCodeAsync(Email);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (result?.IsSuccess ?? false)
                        {
                            // Clearing the code also sets CodeValid to false, so saving stays
                            // disabled until the new code is typed.
                            Code = string.Empty;
                            DisplayToast("A new code has been sent");
                        } 
                        else
                        {
                            // A failed or null result shows the service's message, or a fixed
                            // fallback when there is none.
                            await ReportPasswordResetError(result?.ErrorMessage ?? "There was a problem resending a new code.");
                        }
                    });
                });
            }
            catch (Exception)
            {
                await ReportPasswordResetError($"There was a problem resending a new code. Please contact customer service: {"support@company.example"}");
            }
            finally {
                ResendingCode = false;
            }
        }


        #region members
        string _email;
        bool _codeValid;
        bool _passwordValid;
        string _newPassword;
        string _confirmNewPassword;
        bool _confirmNewPasswordValid;
        string _code;
        bool _passwordHidden;
        bool _confirmPasswordHidden;
        bool _resendingCode;
        #endregion
        #region properties
        bool CanExecuteSaveNewPassword => PasswordValid && ConfirmNewPasswordValid && CodeValid;
        public string Email { get => _email; set => SetProperty(ref _email, value); }
        bool CodeValid { get => _codeValid; set => SetProperty(ref _codeValid, value); }
        bool PasswordValid { get => _passwordValid; set => SetProperty(ref _passwordValid, value); }
        string NewPassword { get => _newPassword; set => SetProperty(ref _newPassword, value); }
        string ConfirmNewPassword { get => _confirmNewPassword; set => SetProperty(ref _confirmNewPassword, value); }
        bool ConfirmNewPasswordValid { get => _confirmNewPasswordValid; set => SetProperty(ref _confirmNewPasswordValid, value); }
        /// <summary>
        /// Sets CodeValid before storing the value. Every assignment, including the clear after a
        /// resend, therefore updates both the save command and the stored code.
        /// </summary>
        public string Code { get => _code; set {
                var code = value;
                CodeValid = !String.IsNullOrWhiteSpace(code);
                SetProperty(ref _code, code);
            } }
        public bool PasswordHidden { get => _passwordHidden; set => SetProperty(ref _passwordHidden, value); }
        public bool ConfirmPasswordHidden { get => _confirmPasswordHidden; set => SetProperty(ref _confirmPasswordHidden, value); }
        public bool ResendingCode { get => _resendingCode; set => SetProperty(ref _resendingCode, value); }
        #endregion
        #region commands
        public Command<TextChangedEventArgs> PasswordTextChangedCommand { get; }
        public Command<TextChangedEventArgs> ConfirmPasswordTextChangedCommand { get; }
        public Command<TextChangedEventArgs> CodeTextChangedCommand { get; }
        public Command TogglePasswordVisibleCommand { get; }
        public Command ToggleConfirmPasswordVisibleCommand { get; }
        public Command SaveNewPasswordCommand { get; }
        public Command ResendCodeCommand { get; }
        public Command GoToLoginCommand { get; }
        #endregion
    }
}
