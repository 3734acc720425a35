/*
 * The constructor wires every command. The text-change commands set Email and Password and their
 * validity flags, and those setters re-query LoginCommand. Both the password sign-in and the
 * biometric sign-in persist the e-mail, call the authentication service on a worker thread and
 * pass the result to HandleLoginResult. The Loading flag disables LoginCommand while either
 * sign-in runs. OnAppearing loads the biometric credentials, which decide whether the biometric
 * icon shows.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The log-in screen: e-mail and password, remember me, sign-in with the stored biometric
    /// credentials, and the ways to forgotten password and registration. A log-in that needs a
    /// code goes on to the code popup; a successful one shows the root screen.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        readonly IAuthenticationService authenticationService;
        readonly IUserService userService;
        readonly IBiometricService biometricService;

        public LoginViewModel(IAuthenticationService authenticationService, IUserService userService, IBiometricService biometricService, IDeviceInfoProvider deviceInfoProvider)
        {
            this.authenticationService = authenticationService;
            this.userService = userService;
            this.biometricService = biometricService;

            LoginCommand = new Command(async () => await HandleLogin(), () => CanExecuteLogin);
            EmailTextChangedCommand = new Command<TextChangedEventArgs>(args => HandleEmailTextChanged(args));
            PasswordTextChangedCommand = new Command<TextChangedEventArgs>(args => HandlePasswordTextChanged(args));
            TogglePasswordVisibleCommand = new Command(() => PasswordHidden = !PasswordHidden);
            ToggleRememberMeCommand = new Command(() => ShouldRememberMe = !ShouldRememberMe);
            BiometricsIconClickCommand = new Command(async () => await HandleBiometricsLogin());
            OpenForgotPasswordCommand = new Command(async () => await OpenPage<ForgotPasswordViewModel>());
            GoToRegisterCommand = new Command(async () => await OpenPage<RegistrationViewModel>());

            // The password starts masked, and the eye icon is shown.
            PasswordHidden = true;
            // For example, a device version of 2.1 gives "v2.1". A null provider gives null, which
            // hides the version label.
            BuildVersionText = deviceInfoProvider == null ? null : "v" + deviceInfoProvider.Version;

            // A remembered e-mail is filled in again.
            ShouldRememberMe = userService.GetRemeberMe() ?? false;
            // The constructor calls SetEmail rather than the Email setter, so EmailValid is
            // computed and a remembered e-mail only needs a password.
            if (ShouldRememberMe)
                SetEmail(userService.GetPersistedUserEmail());
        }

        /// <summary>
        /// This method is async void, so every failure must be caught inside it. The credentials
        /// are read again on each appearance, and IsBiometricsVisible is raised by hand because it
        /// is computed from a field.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                biometricCredentials = await biometricService.GetBiometricCredentialData();
                RaisePropertyChanged(nameof(IsBiometricsVisible));
            }
            catch (Exception ex)
            {
                // On failure the field keeps its previous value, so the icon keeps its previous
                // state.
                LogError(ex);
            }
        }

        void HandleEmailTextChanged(TextChangedEventArgs args) => SetEmail(args?.NewTextValue);

        void SetEmail(string email)
        {
            Email = email;
            // Validity is checked on the raw text, null treated as empty.
            EmailValid = Regex.IsMatch(email ?? string.Empty, @"^[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})$", RegexOptions.CultureInvariant);
        }

        void HandlePasswordTextChanged(TextChangedEventArgs args)
        {
            Password = args?.NewTextValue;
            // A password of only spaces counts as missing. A non-blank password is stored
            // untrimmed.
            PasswordValid = !string.IsNullOrWhiteSpace(Password);
        }

        /// <summary>
        /// The e-mail is stored before signing in, since a log-in that needs a code finishes with
        /// the stored e-mail.
        /// </summary>
        async Task HandleLogin()
        {
            // The check is repeated here because calling the command's Execute directly does not
            // consult its can-execute.
            if (!CanExecuteLogin)
                return;

            // Setting Loading disables LoginCommand through its setter.
            Loading = true;
            try
            {
                await userService.PersistUserEmail(Email);
                // The remember-me choice is saved before the attempt, so it is kept even when the
                // log-in fails.
                await userService.SetRemeberMe(ShouldRememberMe);
                // Task.Run keeps the service call off the UI thread.
                var login = await Task.Run(() => authenticationService.LoginAsync(Email, Password, true));
                await HandleLoginResult(login);
            }
            catch (Exception ex)
            {
                LogError(ex);
                // Any exception shows the general error text from Login.GeneralError, not the
                // exception message.
                await ShowLoginError(Login.GeneralError().Error);
            }
            finally
            {
                // Resetting Loading on every path re-enables the log-in command.
                Loading = false;
            }
        }

        async Task HandleBiometricsLogin()
        {
            // Without stored credentials nothing happens; the icon is hidden in that case anyway.
            if (biometricCredentials == null)
                return;

            Loading = true;
            try
            {
                // The stored e-mail is persisted as in the password path, and remember-me is left
                // unchanged.
                await userService.PersistUserEmail(biometricCredentials.Email);
                // The stored refresh token takes the place of a password.
                var login = await Task.Run(() => authenticationService.LoginWithRefreshTokenAsync(biometricCredentials.Email, biometricCredentials.RefreshToken));
                await HandleLoginResult(login);
            }
            catch (Exception ex)
            {
                LogError(ex);
                await ShowLoginError(Login.GeneralError().Error);
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Both sign-in paths route their result through this single switch.
        /// </summary>
        async Task HandleLoginResult(Login login)
        {
            switch (login.Result)
            {
                case LoginResult.Success:
                    App.UseRootScreen();
                    break;
                case LoginResult.RequiresMFA:
                    // The Login is passed as a typed parameter, so the code view model continues
                    // this log-in. If resolution fails, no page is shown.
                    if (ResolveViewModel(out ConfirmCodeViewModel confirmCodeViewModel, prms: new Autofac.Core.Parameter[] { new TypedParameter(typeof(Login), login) }))
                        await NavPage.PushProviderModalAsync(PageResolver.Resolve(confirmCodeViewModel));
                    break;
                // Any other result shows the service's own error text.
                default:
                    await ShowLoginError(login.Error);
                    break;
            }
        }

        /// <summary>
        /// The alert is not awaited, so the caller's finally clears Loading while the dialog is
        /// still open.
        /// </summary>
        Task ShowLoginError(string message)
        {
            Acr.UserDialogs.UserDialogs.Instance.Alert(message, Strings.LoginPage_LoginButtonText, "OK");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resolves a view model of type T and pushes its page; nothing is pushed if resolution
        /// fails.
        /// </summary>
        async Task OpenPage<T>() where T : BaseViewModel
        {
            if (ResolveViewModel(out T viewModel))
                await NavPage.PushProviderAsync(PageResolver.Resolve(viewModel));
        }

        #region members
        /// <summary>
        /// OnAppearing sets this field. Null means there is no stored biometric sign-in.
        /// </summary>
        Domain.Services.BiometricCredentialData biometricCredentials;
        string _email;
        string _password;
        bool _emailValid;
        bool _passwordValid;
        bool _passwordHidden;
        bool _shouldRememberMe;
        bool _loading;
        #endregion

        #region properties
        public string Email { get => _email; set => SetProperty(ref _email, value); }
        /// <summary>
        /// The password is private and is set only by the text-change command.
        /// </summary>
        string Password { get => _password; set => SetProperty(ref _password, value); }

        /// <summary>
        /// The setters re-query the log-in command, which runs only with a valid e-mail and a
        /// password.
        /// </summary>
        bool EmailValid { get => _emailValid; set { SetProperty(ref _emailValid, value); LoginCommand?.ChangeCanExecute(); } }
        bool PasswordValid { get => _passwordValid; set { SetProperty(ref _passwordValid, value); LoginCommand?.ChangeCanExecute(); } }
        /// <summary>
        /// Including Loading blocks a second tap while a sign-in runs.
        /// </summary>
        public bool CanExecuteLogin => EmailValid && PasswordValid && !Loading;

        /// <summary>
        /// The setter also raises the two properties derived from PasswordHidden, so the field
        /// masking and the icon change together.
        /// </summary>
        public bool PasswordHidden
        {
            get => _passwordHidden;
            set
            {
                SetProperty(ref _passwordHidden, value);
                RaisePropertyChanged(nameof(PasswordIsPasswordProperty));
                RaisePropertyChanged(nameof(PasswordShowHideIconSource));
            }
        }
        public bool PasswordIsPasswordProperty => PasswordHidden;
        /// <summary>
        /// A masked password shows the eye icon, and a visible one shows the crossed eye.
        /// </summary>
        public string PasswordShowHideIconSource => PasswordHidden ? Images.Eye24 : Images.EyeCrossed24;

        public bool ShouldRememberMe { get => _shouldRememberMe; set => SetProperty(ref _shouldRememberMe, value); }

        public bool IsBiometricsVisible => biometricCredentials != null;
        /// <summary>
        /// iOS shows the face icon, and other platforms show the fingerprint.
        /// </summary>
        public string BiometricIcon => IsIOS ? Images.FaceId30 : Images.Fingerprint30;

        public bool Loading { get => _loading; set { SetProperty(ref _loading, value); LoginCommand?.ChangeCanExecute(); } }

        public string BuildVersionText { get; }
        /// <summary>
        /// A null or empty version text hides the label.
        /// </summary>
        public bool BuildVersionVisible => !string.IsNullOrEmpty(BuildVersionText);
        #endregion

        #region commands
        public Command LoginCommand { get; }
        public Command<TextChangedEventArgs> EmailTextChangedCommand { get; }
        public Command<TextChangedEventArgs> PasswordTextChangedCommand { get; }
        public Command TogglePasswordVisibleCommand { get; }
        public Command ToggleRememberMeCommand { get; }
        public Command BiometricsIconClickCommand { get; }
        public Command OpenForgotPasswordCommand { get; }
        public Command GoToRegisterCommand { get; }
        #endregion
    }
}
