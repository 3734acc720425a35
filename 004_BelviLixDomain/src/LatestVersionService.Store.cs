using System;
using System.Threading.Tasks;
using BelviLix.Data;
using Xamarin.Essentials;

namespace BelviLix.Domain
{
    /// <summary>
    /// The version checks of LatestVersionService. No app-store address is named anywhere in the
    /// program, so the newest version known is the one last saved, and there is no store page to open.
    /// </summary>
    public partial class LatestVersionService
    {
        public async Task<bool> CheckIfExistNewestVersionAsync()
        {
            var saved = await storageService.GetAsync(LatestVersionStorageKey);
            return Version.TryParse(saved, out var latest)
                && Version.TryParse(ApplicationSettings.SoftwareVersion, out var installed)
                && latest > installed;
        }

        public async Task SaveAppStoreVersion()
        {
            await storageService.SaveAsync(LatestVersionStorageKey, ApplicationSettings.SoftwareVersion);
        }

        public async Task ShowAppStorePage()
        {
            var url = GetBundleUrl();
            if (url != null)
                await Launcher.OpenAsync(url);
        }

        public string GetBundleUrl() => null;
    }
}
