/*
 * Drives a screen where the user enters a one-time code, either while setting up MFA or when
 * prompted for a code. From the second OnAppearing onward, the view model either generates a new
 * setup (Setup type) or requests a delivered code (any other type). Both paths end in
 * InitializeMFAView, which loads the MFA settings and fills the bound properties. The two commands
 * then confirm the typed code or request a resend. _stepUpMFAType, set by the caller, picks which
 * service methods run and where navigation goes after a confirmed code.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class StepUpMFAViewModel : BaseViewModel
    {
        #region Private Fields

        readonly IStepUpMFAService stepUpMFAService;
        readonly IAuthenticationService authenticationService;
        /// <summary>
        /// Registered by the page through SetFocusConfirmationCodeEntryHandler and invoked with a
        /// null sender whenever the code entry should take focus.
        /// </summary>
        EventHandler focusConfirmationCodeEntryHandler;
        /// <summary>
        /// Starts false, so the first OnAppearing only sets it and loads nothing; loads happen on
        /// later appearances.
        /// </summary>
        bool shouldLoadMFAOnAppearing;
        readonly Command confirmCodeCommand;
        readonly Command resendCodeCommand;

        #endregion

        #region Backing Fields

        bool _loading;
        string _MFAMessageText;
        string _confirmationCode;
        MFAType _preferredMFASettings;
        /// <summary>
        /// When set, this runs after a successful confirmation instead of any built-in navigation.
        /// </summary>
        Func<Task> _actionAfterConfirmedAccess;
        bool _confirmingCode;
        StepUpMFAType _stepUpMFAType;
        bool _resendingSMSCode;

        #endregion

        #region Constructor

        public StepUpMFAViewModel(IStepUpMFAService stepUpMFAService, IAuthenticationService authenticationService)
        {
            this.stepUpMFAService = stepUpMFAService;
            this.authenticationService = authenticationService;
            // Both commands are created once here, so ConfirmCodeCommand and ResendCodeCommand
            // always return the same instances to bindings.
            confirmCodeCommand = new Command(async () => await ConfirmCodeCommandEvent());
            resendCodeCommand = new Command(async () => await ResendCodeCommandEvent());
        }

        #endregion

        #region Public Properties

        public override string LeftIcon => string.Empty;

        public override EventHandler LeftIconClick => null;

        public override string LeftText => "Sign Out";
        /// <summary>
        /// The left text signs out; the left icon is empty and has no handler.
        /// </summary>
        public override EventHandler LeftTextClick => (sender, e) => SignOut();

        public bool Loading
        {
            set { _loading = value; RaisePropertyChanged(nameof(Loading)); }
        }

        public string MFAMessageText
        {
            set { _MFAMessageText = value; RaisePropertyChanged(nameof(MFAMessageText)); }
        }

        public string ConfirmationCode
        {
            set { _confirmationCode = value; RaisePropertyChanged(nameof(ConfirmationCode)); }
        }

        public MFAType PreferredMFASettings
        {
            set { _preferredMFASettings = value; RaisePropertyChanged(nameof(PreferredMFASettings)); }
        }

        /// <summary>
        /// Computed on each read from the backing field; resend is offered only for SMS delivery.
        /// </summary>
        public bool IsResendCodeVisible => _preferredMFASettings == MFAType.Sms;

        public Func<Task> ActionAfterConfirmedAccess
        {
            set { _actionAfterConfirmedAccess = value; }
        }

        public bool ConfirmingCode
        {
            set { _confirmingCode = value; RaisePropertyChanged(nameof(ConfirmingCode)); }
        }

        public StepUpMFAType StepUpMFAType
        {
            set { _stepUpMFAType = value; RaisePropertyChanged(nameof(StepUpMFAType)); }
        }

        public bool ResendingSMSCode
        {
            set { _resendingSMSCode = value; RaisePropertyChanged(nameof(ResendingSMSCode)); }
        }

        public Command ConfirmCodeCommand => confirmCodeCommand;
        public Command ResendCodeCommand => resendCodeCommand;

        #endregion

        #region Xamarin Events

        // triggered from the page it self
        public override async void OnAppearing()
        {
            // On the first call, the else branch only flips the flag, so nothing is requested yet.
            if (shouldLoadMFAOnAppearing)
            {
                // Any type other than Setup is loaded as a Prompt, with the loading indicator
                // suppressed.
                if (_stepUpMFAType == StepUpMFAType.Setup)
                    await LoadGenerateNewMFA();
                else
                    await LoadMFADeliveryDetails(ignoreLoading: true, StepUpMFAType.Prompt);
            }
            else
            {
                shouldLoadMFAOnAppearing = true;
            }
        }

        #endregion

        #region Public Methods

        public void SetFocusConfirmationCodeEntryHandler(EventHandler handler)
        {
            focusConfirmationCodeEntryHandler = handler;
        }

        #endregion

        #region Private Methods

        void RaiseSetFocusConfirmationCodeEntryHandler()
        {
            // With no handler registered, the null-conditional makes this a no-op.
            focusConfirmationCodeEntryHandler?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// async void because it is started from the LeftTextClick event handler. The UI is blocked
        /// during logout and unblocked before navigating to the sign-in page.
        /// </summary>
        async void SignOut()
        {
            ((App)Application.Current).BlockApplicationUI();
            await authenticationService.LogoutAsync();
            ((App)Application.Current).UnBlockApplicationUI();
            await NavigationHelper.NavigateToSignInPageAsync(true);
        }

        /// <summary>
        /// Confirms the code.
        /// - After code is confirmed, refreshes the JWT token.
        /// - Handles specific errors, showing appropriate message to the user.
        /// - After code is confirmed, and token was refreshed, navigates to HomePage.
        /// </summary>
        /// <returns>The code command event.</returns>
        async Task ConfirmCodeCommandEvent()
        {
            // Set first so the UI shows the busy state; the validation return and the normal end
            // both reset it to false.
            ConfirmingCode = true;

            //if confirmationCode field is empty, or is not a number, skips confirmation, showing validation error.
            if (_confirmationCode == null || !int.TryParse(_confirmationCode, out _))
            {
                // int.TryParse rejects "12a" and "99999999999", which overflows int. It accepts "
                // 123" because default integer parsing allows whitespace and a sign.
                UserDialogs.Instance.Alert("Please enter a valid code", "Enter Code", "OK");
                ConfirmingCode = false;
                return;
            }

            // creates operation
            var changePasswordOperation = await stepUpMFAService.ConfirmGeneratedMFACode(StepUpMFAType.Setup == _stepUpMFAType, _confirmationCode);

            // completes operation
            if (changePasswordOperation.IsSuccess)
            {
                // The MFA-setup flag is persisted before access is validated; the summary says
                // validation refreshes the token, and its invalid-token error message is
                // suppressed.
                await authenticationService.PersistIsMFASetup(true);
                await ValidateAccess(bypassErrorMessageOnInvalidToken: true);

                // Precedence: the supplied callback first, then in Setup the team performance page
                // when the user has the review-forms permission, otherwise the main page. In
                // Prompt with no callback, nothing navigates.
                if (_actionAfterConfirmedAccess != null)
                    await _actionAfterConfirmedAccess.Invoke();
                else if ((StepUpMFAType.Setup == _stepUpMFAType) && DependencesResolver.AuthenticationService.HasPermission(Resources.ReviewFormsResource))
                    await NavigationHelper.NavigateToTeamPerformancePageAsync();
                else if (StepUpMFAType.Setup == _stepUpMFAType)
                    await NavigationHelper.NavigateToMainPage();
            }
            else if (changePasswordOperation.ErrorTypeValue == ServiceErrorTypes.CodeMismatch)
            {
                // Only CodeMismatch and ExpiredCode get specific messages; every other failure
                // shows the generic error.
                UserDialogs.Instance.Alert("It looks like the code you entered is incorrect. Please try again", "Enter Code", "OK");
            }
            else if (changePasswordOperation.ErrorTypeValue == ServiceErrorTypes.ExpiredCode)
            {
                UserDialogs.Instance.Alert("It looks like the code you entered has expired. Please try again", "Enter Code", "OK");
            }
            else
            {
                UserDialogs.Instance.Alert(Resources.GenericErrorMessage, "Enter Code", "OK");
            }

            ConfirmingCode = false;
        }

        async Task ResendCodeCommandEvent()
        {
            //sets loading to true
            ResendingSMSCode = true;

            //creates operation
            ServiceResult<CodeDeliveryDetails> resendCodeOperation;
            // Setup and prompt codes are resent through different service methods.
            if (StepUpMFAType.Setup == _stepUpMFAType)
                resendCodeOperation = await stepUpMFAService.ResendMFASetupCode();
            else
                resendCodeOperation = await stepUpMFAService.ResendMFACode();

            //completes operation
            if (resendCodeOperation.IsSuccess)
            {
                // The trailing space lets the Setup sentence be appended directly, e.g. "A new
                // code was sent to X. We want to make sure…".
                MFAMessageText = $"A new code was sent to {resendCodeOperation.Data.Destination}. ";

                if (StepUpMFAType.Setup == _stepUpMFAType)
                    MFAMessageText = _MFAMessageText + "We want to make sure that it's really you before allowing you full access.";

                // Clears any stale entry so the user types the new code.
                ConfirmationCode = null;

                // Focus moves to the entry only in Prompt mode.
                if (_stepUpMFAType == StepUpMFAType.Prompt)
                    RaiseSetFocusConfirmationCodeEntryHandler();
            }
            else
            {
                UserDialogs.Instance.Alert(Resources.GenericErrorMessage, "Code Resend", "OK");
            }

            //sets loading to false
            ResendingSMSCode = false;
        }

        /// <summary>
        /// Shared end of both load paths. Settings are loaded first so a stored preference can win
        /// over the preferredMFAType argument.
        /// </summary>
        async Task InitializeMFAView(CodeDeliveryDetails codeDeliveryDetails, MFAType? preferredMFAType, bool generateMFAMessageText)
        {
            await LoadMFASettings();

            //loads data to UI
            ConfirmationCode = null;
            // Keeps a non-None value set by LoadMFASettings; only when it is still None does it
            // use the argument.
            PreferredMFASettings = _preferredMFASettings == MFAType.None ? preferredMFAType.Value : _preferredMFASettings;

            // Only the code-delivery path builds the message from the delivery details; the setup
            // path passes false.
            if (generateMFAMessageText)
                MFAMessageText = GeneratePromptMFAMessage(codeDeliveryDetails);

            // Focus is requested only when prompting and delivery is SMS.
            if (_stepUpMFAType == StepUpMFAType.Prompt && IsResendCodeVisible)
                RaiseSetFocusConfirmationCodeEntryHandler();
        }

        #endregion

        #region Tasks

        /// <summary>
        /// Fills PreferredMFASettings from the service only while it is still None, so an already
        /// chosen value is kept.
        /// </summary>
        async Task LoadMFASettings()
        {
            var loadMFASettingsServiceResult = await stepUpMFAService.LoadMFASettings();

            // completes operation
            if (loadMFASettingsServiceResult.IsSuccess)
            {
                var preferredMFAType = loadMFASettingsServiceResult.Data.PreferredMFASettings;
                // For example, if the field already holds Sms, a loaded SoftwareToken is ignored.
                PreferredMFASettings = _preferredMFASettings == MFAType.None ? preferredMFAType : _preferredMFASettings;
            }
            else
            {
                UserDialogs.Instance.Alert(Resources.GenericErrorMessage, "MFA Settings", "OK");
            }
        }

        /// <summary>
        /// ignoreLoading true leaves Loading false, which is how OnAppearing reloads without a
        /// spinner.
        /// </summary>
        async Task LoadMFADeliveryDetails(bool ignoreLoading, StepUpMFAType stepUpMFAType)
        {
            // sets loading to true
            Loading = !ignoreLoading;

            // creates operation
            var generateMFACodeOperation = (stepUpMFAType == StepUpMFAType.Setup) ? await stepUpMFAService.SendSetupMFACode() : await stepUpMFAService.SendMFACode();

            // completes operation
            if (generateMFACodeOperation.IsSuccess)
            {
                // Passes no fallback MFA type and asks for the delivery message to be generated.
                await InitializeMFAView(generateMFACodeOperation.Data, null, true);
            }
            else
            {
                UserDialogs.Instance.Alert(Resources.GenericErrorMessage, "MFA Settings", "OK");
            }

            // sets loading to false
            Loading = false;
        }

        /// <summary>
        /// Requests a fresh MFA setup, then falls back to a software token when settings give no
        /// preference.
        /// </summary>
        async Task LoadGenerateNewMFA()
        {
            // sets loading to true
            Loading = true;

            // creates operation
            var generateMFACodeOperation = await stepUpMFAService.LoadGenerateNewMFA();

            // completes operation
            if (generateMFACodeOperation.IsSuccess)
            {
                // No delivery message is generated for setup.
                await InitializeMFAView(generateMFACodeOperation.Data, MFAType.SoftwareToken, false);
            }
            else
            {
                UserDialogs.Instance.Alert(Resources.GenericErrorMessage, "MFA Settings", "OK");
                // A failed setup leaves the screen for the landing page instead of staying on a
                // screen with no data.
                await NavigationHelper.NavigateToLandingPageAsync();
            }

            // sets loading to false
            Loading = false;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Mentions only the non-empty parts: media "SMS" with destination "x" gives "A code was
        /// sent via SMS to x"; destination only gives "A code was sent to x"; neither gives "A code
        /// was sent".
        /// </summary>
        public static string GeneratePromptMFAMessage(CodeDeliveryDetails codeDeliveryDetails)
        {
            if (!string.IsNullOrEmpty(codeDeliveryDetails.DeliveryMedia) && !string.IsNullOrEmpty(codeDeliveryDetails.Destination))
                return $"A code was sent via {codeDeliveryDetails.DeliveryMedia} to {codeDeliveryDetails.Destination}";
            else if (!string.IsNullOrEmpty(codeDeliveryDetails.Destination))
                return $"A code was sent to {codeDeliveryDetails.Destination}";
            else if (!string.IsNullOrEmpty(codeDeliveryDetails.DeliveryMedia))
                return $"A code was sent via {codeDeliveryDetails.DeliveryMedia}";
            else
                return "A code was sent";
        }

        #endregion
    }
}
