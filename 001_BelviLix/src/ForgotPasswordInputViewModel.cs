/*
 * Drives the first step of password reset, where the user enters an email address. Each text
 * change stores the address and checks it against a pattern. The validity flag's setter re-queries
 * the reset command, which is enabled only while the address matches. Resetting calls the
 * authentication service on a worker thread, then on the main thread raises
 * OnPasswordInputValidated on success or shows an alert on failure.
 */
using System;
using System.Reactive;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public class ForgotPasswordInputViewModel : BaseViewModel
    {
        readonly IAuthenticationService authenticationService;
        /// <summary>
        /// Raised on the main thread only when the service reports success; every other outcome is
        /// shown as an alert here instead.
        /// </summary>
        public event Action OnPasswordInputValidated;
        public ForgotPasswordInputViewModel(IAuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService;
            ResetPasswordCommand = new Command(HandleResetPassword, () => CanExecuteResetPassword);
            EmailTextChangedCommand = new Command<TextChangedEventArgs>(args => HandleTextChanged(args));
            GoToLoginCommand = new Command(async () =>
            {
                await NavPage.PopProviderAsync();
            });

            Email = "user@mail.example";
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Re-queries CanExecute each time the view appears, so the button follows the current
            // EmailValid.
            ResetPasswordCommand?.ChangeCanExecute();
        }

        void HandleTextChanged(TextChangedEventArgs args)
        {
            Email = args.NewTextValue;
            // The pattern needs a local part, @, dot-separated domain labels and a final
            // alphabetic suffix of 2 to 63 letters. An optional comma lets the group repeat. So an
            // address ending in ".io" passes, one with no dot after the @ fails, and two valid
            // addresses joined by a comma also pass. Null text is tested as empty and fails.
            EmailValid = Regex.IsMatch(args?.NewTextValue ?? string.Empty, @"^([a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$", RegexOptions.CultureInvariant);
        }

        async void HandleResetPassword()
        {
            Loading = true;
            try
            {
                await Task.Run(async () =>
                {
                    var result = await authenticationService.SendPasswordResetEmailAsync(Email);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (result?.IsSuccess ?? false)
                        {
                            OnPasswordInputValidated?.Invoke();
                        } else
                        {
                            // A failed result with a non-blank message shows that message; a null
                            // result or a blank message falls back to the generic alert.
                            if (result != null && !result.IsSuccess && !string.IsNullOrWhiteSpace(result.ErrorMessage))
                            {
                                await ShowPasswordResetError(result.ErrorMessage);
                            } else
                            {
                                await ShowPasswordResetGenericError();
                            }
                        }
                            

                    });
                });
            } catch(Exception ex)
            {
                // Exceptions from the service call reach here through the awaited Task.Run.
                // Loading is cleared in finally, possibly before the queued main-thread alert
                // appears.
                LogMessage($"Password reset error - {ex.Message}, inner error - {ex?.InnerException?.Message ?? "unknown"}");
                await ShowPasswordResetGenericError();
            }
            finally
            {
                Loading = false;
            }
        }

        async Task ShowPasswordResetGenericError()
        {
            await ShowPasswordResetError("Unknown error occurred; please contact customer support at support@company.example");
        }

        async Task ShowPasswordResetError(string message)
        {
            await DisplayAlert("Password reset", message, "Ok");
        }

        #region members
        bool _emailValid;
        string _email;
        bool _loading;
        #endregion
        #region properties
        bool EmailValid { get => _emailValid; set { SetProperty(ref _emailValid, value); ResetPasswordCommand?.ChangeCanExecute(); } }
        public bool CanExecuteResetPassword => EmailValid;
        public string Email { get => _email; set => SetProperty(ref _email, value); }
        public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }
        #endregion
        #region commands
        public Command<TextChangedEventArgs> EmailTextChangedCommand { get; }
        public Command ResetPasswordCommand { get; }
        public Command GoToLoginCommand { get; }
        #endregion
    }
}
