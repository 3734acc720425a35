using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace BelviLix
{
    /// <summary>
    /// The permissions a swipe screen asks for the first time it reads a card (the fast link's
    /// swipe screen): the location the reader's Bluetooth search needs, the permission screen shown,
    /// and the screen's loading ended when it is hidden.
    /// </summary>
    public class PermissionViewModelFirstTime : PermissionViewModel, IPermissionViewModel
    {
        private readonly ScreenPermissionService permissionService;

        public PermissionViewModelFirstTime(CardReader cardReader, CardReaderModel cardReaderModel, VP3300ScreenTexts texts, ScreenPermissionService permissionService, AppSettings appSettings)
        {
            this.permissionService = permissionService;
        }

        public Permissioning CurrentPage { get; set; }

        public void HideLoading() => _ = permissionService.SetLoadingComplete();

        public async Task<bool> CheckAndRequestPermissionAsync()
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                results.TryGetValue(Permission.Location, out status);
            }
            return status == PermissionStatus.Granted;
        }
    }
}
