using System.Threading.Tasks;

using Newtonsoft.Json;

using BelviLix.Domain.Models;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Common;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain
{
    /// <summary>
    /// The Tap to Phone Service
    /// </summary>
    public class TapToPhoneService : ITapToPhoneService
    {
        /// <summary>
        /// Storage key for the accepted-warning flag; renaming it makes every user see the warning
        /// again, because the old value is no longer read.
        /// </summary>
        private const string KeyWarningRationale = "key_warning_rationale_ttp";

        private readonly IStorageService StorageService;

        /// <summary>
        /// The warning may be shown until the user has accepted it.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CanShowAndroidNotSupportedRationaleAsync()
        {
            string response = await StorageService.GetAsync(KeyWarningRationale);
            // Anything other than exactly Constants.YES, including null when nothing was stored,
            // counts as not accepted.
            return (response != Constants.YES);
        }

        /// <summary>
        /// Sets the state that the user agree to the disclaimer
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SetRationaleReadAsync()
        {
            // Only ever writes Constants.YES; nothing here clears the flag once it is set.
            return await StorageService.SaveAsync(KeyWarningRationale, Constants.YES);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TapToPhoneService"/> class.
        /// </summary>
        /// <param name="storageService">Storage service</param>
        public TapToPhoneService(IStorageService storageService)
        {
            this.StorageService = storageService;

            // Disable the MSBuild assembly
            this.MSBuildAssemblyEnabled = false;
        }

        /// <summary>
        /// Set only in the constructor, always false.
        /// </summary>
        public bool MSBuildAssemblyEnabled { get; }

        /// <summary>
        /// Kept per merchant key.
        /// </summary>
        public Task<bool> SetDoNotShowTapToPhoneAgain(string merchantToken, bool doNotShowAgain) =>
            StorageService.SaveAsync($"{KeyWarningRationale}_{merchantToken}", doNotShowAgain ? Constants.YES : string.Empty);
    }
}
