using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// Loads the signed-in user's settings at start, which keeps their timezone and first screen on
    /// the device (the settings loader persists both on a successful load).
    /// </summary>
    public static class TryInitLocalSettings
    {
        /// <summary>
        /// Nothing is loaded without a stored user and a valid session; a failed load throws.
        /// </summary>
        public static async Task ForDefaultApp(IUserService userService, ISettingLoaderService settingLoader, IAuthenticationService authenticationService)
        {
            if (string.IsNullOrEmpty(userService.GetPersistedUserEmail()) || !await authenticationService.IsTokensValid())
                return;

            var result = await settingLoader.LoadUserSettings();
            if (!result.IsSuccess)
                throw new SettingsException(result.ErrorMessage);
        }
    }
}
