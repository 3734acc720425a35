using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface ILatestVersionService
    {
        /// <summary>
        /// True when the app store has a newer version than the one installed.
        /// </summary>
        Task<bool> CheckIfExistNewestVersionAsync();

        Task SaveAppStoreVersion();

        Task ShowAppStorePage();

        /// <summary>
        /// The app's page in the store, or null when there is none to open.
        /// </summary>
        string GetBundleUrl();
    }
}
