using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// Loading the permissions: they are the details of the selected key (IKeySettingService.LoadKey),
    /// kept until cleared; each load or clear raises OnUserPermissionChanged.
    /// </summary>
    public partial class UserPermissionService
    {
        public UserPermissionService(IKeySettingService keySettingsService, IPrincipalService principalService, ILogger logger) : base(logger)
        {
            this.keySettingsService = keySettingsService;
            this.principalService = principalService;
        }

        public async Task<KeyDetails> GetUserPermissionsAsync()
        {
            if (CurrentUserPermission != null)
                return CurrentUserPermission;

            var key = (await principalService.GetSelectedPrincipalAsync())?.Key;
            if (key == null)
                return null;

            var result = await keySettingsService.LoadKey(key);
            if (!result.IsSuccess)
                return null;

            CurrentUserPermission = result.Data;
            OnUserPermissionChanged?.Invoke();
            return CurrentUserPermission;
        }

        public Task ClearUserPermissions()
        {
            CurrentUserPermission = null;
            OnUserPermissionChanged?.Invoke();
            return Task.CompletedTask;
        }

        public async Task ResetUserPermissions()
        {
            await ClearUserPermissions();
            await GetUserPermissionsAsync();
        }

        /// <summary>
        /// The user goes on past log-in when the selected key's permissions load and the key is active.
        /// </summary>
        public async Task<bool> HasFirstPageAfterLogin()
        {
            var permissions = await GetUserPermissionsAsync();
            return permissions != null && !permissions.Inactive;
        }
    }
}
