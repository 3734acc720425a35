/*
 * Runs the multi-factor code step after sign-in. The constructor picks a prompt from the login's
 * MFA type. ConfirmCodeCommand sends the typed code and the login's session id to the
 * authentication service, and CloseCommand dismisses the modal. Loading is the shared state:
 * ConfirmCodeAsync holds it for the whole request, and HandleBack refuses to close while it is
 * set. Errors reach the screen only through ConfirmCodeErrorMessage, whose setter also refreshes
 * the visibility flag.
 */
using System;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public class ConfirmCodeViewModel : BaseViewModel
    {
        private readonly IAuthenticationService authService;

        private string _confirmationCode;
        private string _confirmCodeErrorMessage;
        private bool _loading;
        private string _message;

        /// <summary>
        /// Kept from construction for its MFA type and session id, which every confirm attempt
        /// reuses.
        /// </summary>
        private Login loginResult { get; }

        public ConfirmCodeViewModel(IAuthenticationService authService, Login loginResult)
        {
            this.authService = authService;
            this.loginResult = loginResult;
            ConfirmCodeCommand = new Command(async () => await ConfirmCodeAsync());

            CloseCommand = new Command(HandleBack);

            // For an MFA type other than these two, Message stays null.
            if (this.loginResult.MFAType == MFAType.SoftwareToken)
            {
                Message =
                    "Type theation code from your Multi Factor Authentication (MFA) app into the field below. (You can also copy and paste it.)";
            }
            else if (this.loginResult.MFAType == MFAType.Sms)
            {
                Message =
                    "A confirmation code has been sent to you by SMS. Type the confirmation code into the field below.";
            }
        }

        public override bool IsBrandIconClickEnabled => false;

        public string ConfirmationCode
        {
            get { return _confirmationCode; }
            set { SetProperty(ref _confirmationCode, value); }
        }

        public string ConfirmCodeErrorMessage
        {
            get { return _confirmCodeErrorMessage; }
            set
            {
                SetProperty(ref _confirmCodeErrorMessage, value);
                // IsConfirmCodeErrorMessageVisible is computed and has no setter to raise its own
                // change, so without this line a bound error label would not show or hide.
                RaisePropertyChanged(nameof(IsConfirmCodeErrorMessageVisible));
            }
        }

        public bool IsConfirmCodeErrorMessageVisible => !string.IsNullOrWhiteSpace(ConfirmCodeErrorMessage);

        public bool Loading
        {
            get { return _loading; }
            set { SetProperty(ref _loading, value); }
        }

        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }

        public Command ConfirmCodeCommand { get; }
        public Command CloseCommand { get; }

        private async System.Threading.Tasks.Task ConfirmCodeAsync()
        {
            Loading = true;
            // Clearing the previous error first hides it while the new attempt runs.
            ConfirmCodeErrorMessage = "";

            try
            {
                if (!string.IsNullOrWhiteSpace(ConfirmationCode))
                {
                    // Task.Run keeps the service call off the calling thread, and the await
                    // resumes in the caller's context, so the property writes below happen there.
                    var confirmCodeResponse = await System.Threading.Tasks.Task.Run(async () => { return await authService.ConfirmCodeAsync(loginResult.MFASesionId, ConfirmationCode, loginResult.MFAType, true); });

                    // Only LoginResult.Success leaves the screen; any other result keeps it open
                    // with the service's error text.
                    if (confirmCodeResponse.Result == LoginResult.Success)
                    {
                        App.UseRootScreen();
                        await NavPage.PopProviderModalAsync();
                    }
                    else
                    {
                        ConfirmCodeErrorMessage = confirmCodeResponse.Error;
                    }

                }
                else
                {
                    ConfirmCodeErrorMessage = "Please enter the code to verify";
                }
            }
            catch (Exception)
            {
                ConfirmCodeErrorMessage = "An error occurred. Please contact customer support";
            }
            finally
            {
                // Reached on success, failure, empty input and an exception from the service alike,
                // so HandleBack is never blocked.
                Loading = false;
            }
        }

        private async void HandleBack()
        {
            // Don't allow back button if loading is occurring
            if (Loading)
                return;

            await NavPage.PopProviderModalAsync();
        }
    }
}
