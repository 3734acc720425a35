/*
 * Confirms a new account's email by sending the entered code with the account id from the injected
 * Login. It then raises the success event or the error event. The private handlers show alerts or
 * go back a page for those outcomes.
 */
using Microsoft.Maui.Controls;
using System;
using CommunityToolkit.Maui;
using BelviLix.Domain.Models;
using BelviLix.Common;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public class ConfirmEmailOTPViewModel : ConfirmRegistrationViewModel
    {
        readonly Login Login;

        public ConfirmEmailOTPViewModel(IAuthenticationService authService, Login login) : base(authService)
        {
            Login = login;
        }

        public override event Action OnRegistrationConfirmedGoToSignIn;

        /// <summary>
        /// Because this is async void, the outcome reaches callers only through the events: success
        /// raises the event declared here, and failure passes the service's ErrorMessage to the
        /// base class's error event.
        /// </summary>
        protected override async void ConfirmRegistrationAsync()
        {
            var opRes = await AccountService.SubmitNewAccountEmailConfirmationCodeAsync(Login.AccountId, CheckingCode);

            if (opRes.IsSuccess) {
                OnRegistrationConfirmedGoToSignIn?.Invoke();
            } else {
                OnRegistrationConfirmationError?.Invoke(opRes.ErrorMessage);
            }
        }
        async void ConfirmViewModel_DisplayCodeResendSuccessMessage(string message)
        {
            await App.Current.MainPage.DisplayAlert("Success", message, "ok");
        }

        async void ConfirmViewModel_DisplayCodeResentFailureMessage(string message)
        {
            await App.Current.MainPage.DisplayAlert("Failure", message, "ok");
        }
        async void ConfirmViewModel_OnRegistrationConfirmationError(string message)
        {
            await App.Current.MainPage.DisplayAlert("Failure", message, "ok");
        }

        /// <summary>
        /// After a confirmed registration, returns to the previous page through Shell's
        /// ImitateBack.
        /// </summary>
        async void ConfirmViewModel_OnRegistrationConfirmedGoToSignIn()
        {
            await Shell.Current.ImitateBack();
        }
    }
}
