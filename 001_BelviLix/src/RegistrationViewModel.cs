/*
 * Collects an e-mail and two password entries through text-changed commands and enables Register
 * only when the input is valid and no call is running. Register calls the authentication service
 * off the UI thread and reports the outcome through events the page handles: the confirmation step
 * on success, a message on failure. The can-execute state is re-checked after every keystroke and
 * before and after the call.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Registers a new account with e-mail and password; on success the page shows the
    /// confirmation-code step (ConfirmRegistrationViewModel).
    /// </summary>
    public class RegistrationViewModel : BaseViewModel
    {
        private readonly IAuthenticationService authService;

        private string _registrationEmail;
        private string _password;
        private string _confirmPassword;
        /// <summary>
        /// Both password entries start masked.
        /// </summary>
        private bool _passwordHidden = true;
        private bool _confirmPasswordHidden = true;

        public RegistrationViewModel(IAuthenticationService authService, ConfirmRegistrationViewModel confirmRegistrationViewModel)
        {
            this.authService = authService;
            ConfirmRegistrationViewModel = confirmRegistrationViewModel;

            // The e-mail goes through its property so the page is notified; the passwords go
            // straight to fields. Each command re-checks Register so the button follows the
            // typing.
            EmailTextChangedCommand = new Command<TextChangedEventArgs>(args => { RegistrationEmail = args.NewTextValue; RegisterCommand.ChangeCanExecute(); });
            PasswordTextChangedCommand = new Command<TextChangedEventArgs>(args => { _password = args.NewTextValue; RegisterCommand.ChangeCanExecute(); });
            ConfirmPasswordTextChangedCommand = new Command<TextChangedEventArgs>(args => { _confirmPassword = args.NewTextValue; RegisterCommand.ChangeCanExecute(); });
            TogglePasswordVisibleCommand = new Command(() => PasswordHidden = !PasswordHidden);
            ToggleConfirmPasswordVisibleCommand = new Command(() => ConfirmPasswordHidden = !ConfirmPasswordHidden);
            RegisterCommand = new Command(async () => await RegisterAsync(), RegisterCanExecute);
            GoToSignInCommand = new Command(() => OnGoToSignIn?.Invoke());
        }

        public ConfirmRegistrationViewModel ConfirmRegistrationViewModel { get; }

        public event Action OnGoToSignIn;
        public event Action DisplayRegistrationConfirmationCodeUI;
        public event Action<string> DisplayRegistrationFailureMessage;

        public string RegistrationEmail { get => _registrationEmail; set => SetProperty(ref _registrationEmail, value); }

        public bool PasswordHidden { get => _passwordHidden; set => SetProperty(ref _passwordHidden, value); }

        public bool ConfirmPasswordHidden { get => _confirmPasswordHidden; set => SetProperty(ref _confirmPasswordHidden, value); }

        public override bool IsBrandIconClickEnabled => false;

        public Command<TextChangedEventArgs> EmailTextChangedCommand { get; }
        public Command<TextChangedEventArgs> PasswordTextChangedCommand { get; }
        public Command<TextChangedEventArgs> ConfirmPasswordTextChangedCommand { get; }
        public Command TogglePasswordVisibleCommand { get; }
        public Command ToggleConfirmPasswordVisibleCommand { get; }
        public Command RegisterCommand { get; }
        public Command GoToSignInCommand { get; }

        /// <summary>
        /// A well-formed e-mail, a password, and the same password typed twice.
        /// </summary>
        private bool RegisterCanExecute()
        {
            return !Busy
                && Regex.IsMatch(RegistrationEmail ?? string.Empty, @"^[a-zA-Z0-9!#$%&'*+\/=?^_{|}~.-]+@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})$", RegexOptions.CultureInvariant)
                && !string.IsNullOrWhiteSpace(_password)
                && _password == _confirmPassword;
        }

        private async Task RegisterAsync()
        {
            // Busy is set and Register re-checked before the call, so the button is disabled while
            // it runs and repeated taps start nothing.
            Busy = true;
            RegisterCommand.ChangeCanExecute();
            try
            {
                // Runs on a worker thread; the result's success flag picks which event is raised.
                var result = await Task.Run(() => authService.RegisterAsync(RegistrationEmail, _password));
                // On failure the service's own message is passed to the page.
                if (result.IsSuccess)
                    DisplayRegistrationConfirmationCodeUI?.Invoke();
                else
                    DisplayRegistrationFailureMessage?.Invoke(result.ErrorMessage);
            }
            catch (Exception ex)
            {
                LogError(ex);
                // An exception gives a fixed message instead of the service's.
                DisplayRegistrationFailureMessage?.Invoke("Registration failed. Please contact customer support.");
            }
            finally
            {
                // Cleared in every case, and Register re-checked so the button reflects the
                // current input again.
                Busy = false;
                RegisterCommand.ChangeCanExecute();
            }
        }
    }
}
