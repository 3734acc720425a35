using System.Threading.Tasks;
using Acr.UserDialogs;

namespace BelviLix
{
    public partial class StepUpMFAViewModel
    {
        /// <summary>
        /// Refreshes the session's tokens, so they carry the access just confirmed; tells the user
        /// when that fails, unless asked not to.
        /// </summary>
        async Task<bool> ValidateAccess(bool bypassErrorMessageOnInvalidToken)
        {
            var refreshed = await authenticationService.RefreshTokens();
            if (!refreshed.IsSuccess && !bypassErrorMessageOnInvalidToken)
                UserDialogs.Instance.Alert(refreshed.ErrorMessage?.Message ?? Resources.GenericErrorMessage, "Session", "OK");
            return refreshed.IsSuccess;
        }
    }
}
