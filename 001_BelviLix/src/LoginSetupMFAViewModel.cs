/*
 * Sets up the MFA screen shown during login so that the left text and the left icon both run one
 * close handler, and it always reports MFA as required. On close, when no login response is stored
 * it only navigates back. For SMS or email challenges it first tries HandleMFAChallenge and goes
 * straight back if that returns true. In every other case it runs OnClosePopupProcess and then
 * navigates back.
 */
using BelviLix.Domain.Models;
using BelviLix.Helpers.Extensions;
using System;

namespace BelviLix
{
    /// <summary>
    /// LoginSetupMFAViewModel.
    /// </summary>
    public partial class LoginSetupMFAViewModel : SetupMFAViewModel
    {
        #region Private Variables

        private Login loginResponse;

        #endregion

        #region Text

        public override string LeftText
            => "Common_Close".GetTextValue();

        public override EventHandler LeftTextClick =>
            Handle_CloseClick;

        #endregion

        #region Icon

        /// <summary>
        /// For a string, default is null, so no icon is supplied, though a click handler is still
        /// wired below.
        /// </summary>
        public override string LeftIcon
            => default;

        public override EventHandler LeftIconClick =>
            Handle_CloseClick;

        #endregion

        #region Handle_Close

        /// <summary>
        /// async void matches the EventHandler signature, so an exception from an awaited call is
        /// not returned to the caller.
        /// </summary>
        private async void
            Handle_CloseClick(object sender, EventArgs e)
        {
            if (loginResponse is null)
            {
                // Go back 
                await GoBackAsync();
                return;
            }

            // Try continue processes
            switch (loginResponse.Status)
            {
                case ChallengeTypes
                    .SMS_MFA:
                case ChallengeTypes
                    .EMAIL_MFA:
                    {
                        // Only a true result ends early, and the is true pattern treats false the
                        // same as any other non-true value, so that case breaks out and then runs
                        // the close process.
                        if ((await loginResponse
                            .HandleMFAChallenge()) is true)
                        {
                            // Go back 
                            await GoBackAsync();
                            return;
                        }

                        break;
                    }
            }

            OnClosePopupProcess();

            await GoBackAsync();
        }

        #endregion

        #region IsMFARequired

        public override bool IsMFARequired =>
            true;

        #endregion
    }
}
