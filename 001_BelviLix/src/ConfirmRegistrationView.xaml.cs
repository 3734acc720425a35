/*
 * Confirms a new account. The view rebinds itself to the registration model's confirmation
 * sub-model and seeds it with the email typed during registration. The sub-model checks the email
 * and code as they change, then calls the authentication service to confirm or to resend the code.
 * Validation runs in the model's own PropertyChanged handler: text changes become validity flags,
 * and flag changes re-query the commands. Service calls run on a worker thread, and outcomes reach
 * the UI only through events raised on the main thread.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ConfirmRegistrationView : BindableContentView<RegistrationViewModel>
    {
        /// <summary>
        /// Copies the email before binding so the email field starts filled, then makes the
        /// confirmation sub-model, not the registration model, the binding context.
        /// </summary>
        public override bool OnBindingContextPreset(RegistrationViewModel viewModel)
        {
            viewModel.ConfirmRegistrationViewModel.ConfirmationEmail = viewModel.RegistrationEmail;
            BindingContext = viewModel.ConfirmRegistrationViewModel;
            return true;
        }

        public ConfirmRegistrationView(RegistrationViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        public ConfirmRegistrationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives the scroller the scroll view plus, for each input field, a predicate that reports
        /// whether that field has focus.
        /// </summary>
        public override KeyboardScroller CreateKeyboardScroller()
        {
            KeyboardScroller scroller = new KeyboardScroller();
            scroller.Init(scrollView);
            scroller.Register(email, () => { return email.IsFocused; });
            scroller.Register(confirmationCodeField, () => { return confirmationCodeField.IsFocused; });
            return scroller;
        }
    }

    public class ConfirmRegistrationViewModel : BaseViewModel
    {
        private readonly IAuthenticationService authService;

        private bool _resendingCode;
        private string _confirmationEmail;
        private bool _confirmationEmailValid;
        private bool _confirmationCodeValid;
        private string _confirmationCode;

        public ConfirmRegistrationViewModel(IAuthenticationService authService)
        {
            this.authService = authService;
            ConfirmRegistrationCommand = new Command(_ => ConfirmRegistrationAsync(), _ => ConfirmRegistrationCanExecute());
            // Text edits arrive as TextChangedEventArgs and are copied into the properties, which
            // starts validation.
            ConfirmationEmailTextChangeCommand = new Command<TextChangedEventArgs>(args => { ConfirmationEmail = args.NewTextValue; });
            ConfirmationCodeTextChangeCommand = new Command<TextChangedEventArgs>(args => { ConfirmationCode = args.NewTextValue; });
            ResendCodeCommand = new Command(_ => ResendCodeAsync(), _ => ResendCodeCanExecute());
            GoToSignInCommand = new Command(() => { App.UseLoginScreen(); });
            // Subscribing to its own PropertyChanged chains the checks, provided SetProperty
            // raises it. Setting ConfirmationEmail updates ConfirmationEmailValid, and that change
            // in turn re-queries both commands.
            PropertyChanged += ConfirmRegistrationViewModel_PropertyChanged;
        }

        private void ConfirmRegistrationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            switch (e.PropertyName)
            {
                case nameof(ConfirmationEmailValid):
                case nameof(ConfirmationCodeValid):
                    // Both commands read the validity flags, so both must re-query CanExecute
                    // whenever either flag changes.
                    ConfirmRegistrationCommand?.ChangeCanExecute();
                    ResendCodeCommand?.ChangeCanExecute();
                    break;
                case nameof(ConfirmationEmail):
                    {
                        string emailPattern = @"^([a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$";
                        RegexOptions options = RegexOptions.CultureInvariant;

                        ConfirmationEmailValid = Regex.IsMatch(ConfirmationEmail, emailPattern, options);
                    }
                    break;
                case nameof(ConfirmationCode):
                    // Any non-blank text counts as a code; its length and characters are not
                    // checked here.
                    ConfirmationCodeValid = !string.IsNullOrWhiteSpace(ConfirmationCode);
                    break;
            }
        }

        private bool ConfirmRegistrationCanExecute()
        {
            return ConfirmationEmailValid && ConfirmationCodeValid;
        }

        /// <summary>
        /// Busy covers the whole request and is reset in finally, even when the service throws and
        /// the exception is dropped without raising an event.
        /// </summary>
        protected virtual async void ConfirmRegistrationAsync()
        {
            Busy = true;
            try
            {
                // The body runs on a thread-pool thread, so results go back to the UI through
                // Device.BeginInvokeOnMainThread.
                await Task.Run(async () =>
                {
                    RegistrationResult confirmationResult = await authService.ConfirmRegistrationAsync(ConfirmationEmail, ConfirmationCode);
                    if (confirmationResult.IsSuccess)
                    {
                        Device.BeginInvokeOnMainThread(() => { OnRegistrationConfirmedGoToSignIn?.Invoke(); });
                    }
                    else
                    {
                        HandleConfirmRegistrationFailure(confirmationResult.ErrorMessage);
                    }
                });
            }
            catch
            {}
            finally
            {
                Busy = false;
            }
        }

        public virtual event Action OnRegistrationConfirmedGoToSignIn;
        public event Action<string> OnRegistrationConfirmationError;

        private void HandleConfirmRegistrationFailure(string message)
        {
            // Skips queuing main-thread work when nobody subscribes. The inner invoke still
            // null-checks, because a subscriber may leave before the queued call runs.
            if (null != OnRegistrationConfirmationError)
            {
                Device.BeginInvokeOnMainThread(() => { OnRegistrationConfirmationError?.Invoke(message); });
            }
        }

        public string ConfirmationEmail
        {
            get => _confirmationEmail;
            set => SetProperty(ref _confirmationEmail, value);
        }

        /// <summary>
        /// These flags drive command state only and are set solely by the PropertyChanged handler.
        /// </summary>
        private bool ConfirmationEmailValid
        {
            get => _confirmationEmailValid;
            set => SetProperty(ref _confirmationEmailValid, value);
        }

        private bool ConfirmationCodeValid
        {
            get => _confirmationCodeValid;
            set => SetProperty(ref _confirmationCodeValid, value);
        }

        /// <summary>
        /// The property is private, so ConfirmationCodeTextChangeCommand is the only way it gets
        /// filled.
        /// </summary>
        private string ConfirmationCode
        {
            get => _confirmationCode;
            set => SetProperty(ref _confirmationCode, value);
        }

        public Command ConfirmRegistrationCommand { get; }
        public Command<TextChangedEventArgs> ConfirmationCodeTextChangeCommand { get; }
        public Command<TextChangedEventArgs> ConfirmationEmailTextChangeCommand { get; }

        #region resend code

        public Command ResendCodeCommand { get; }
        public Command GoToSignInCommand { get; }

        public event Action<string> DisplayCodeResendSuccessMessage;
        public event Action<string> DisplayCodeResentFailureMessage;

        private bool ResendCodeCanExecute()
        {
            // Only the email is needed, so a code can be resent before any code is typed.
            return ConfirmationEmailValid;
        }
        /// <summary>
        /// Works like ConfirmRegistrationAsync, but tracks progress in ResendingCode instead of
        /// Busy and reports success with a fixed message.
        /// </summary>
        private async void ResendCodeAsync()
        {
            ResendingCode = true;
            try
            {
                await Task.Run(async () =>
                {
                    RegistrationResult resendResult = await authService.ResendConfirmationCodeAsync(ConfirmationEmail);
                    if (resendResult.IsSuccess)
                    {
                        Device.BeginInvokeOnMainThread(() => { DisplayCodeResendSuccessMessage?.Invoke("Confirmation code resent successfully."); });
                    }
                    else
                    {
                        HandleCodeResendFailure(resendResult.ErrorMessage);
                    }
                });
            }
            catch
            {}
            finally
            {
                ResendingCode = false;
            }
        }

        public bool ResendingCode
        {
            get => _resendingCode;
            set => SetProperty(ref _resendingCode, value);
        }

        private void HandleCodeResendFailure(string message)
        {
            if (null != DisplayCodeResentFailureMessage)
            {
                Device.BeginInvokeOnMainThread(() => { DisplayCodeResentFailureMessage?.Invoke(message); });
            }
        }

        #endregion
    }
}
