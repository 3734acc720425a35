using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    /// <summary>
    /// Stores the signed-in principal as JSON and selects its current key; without a signed-in
    /// principal (the SDK) the selected principal comes from configuration.
    /// </summary>
    public class PrincipalService : IPrincipalService
    {
        private readonly IStorageService storageService;
        private readonly IGalnelorService galnelorService;
        private const string KeyPrincipal = "pr1nc1p4l_t34m_1xY";
        public PrincipalService(IStorageService storageService, IGalnelorService galnelorService)
        {
            this.storageService = storageService;
            this.galnelorService = galnelorService;
        }

        /// <summary>
        /// Set principal object on a service level
        /// </summary>
        /// <param name="principal">current value in the IPrincipalService implementation</param>
        public async Task<bool> SetPrincipalAsync(Principal principal)
        {
            if (principal == null) return false;
            var asJson = JsonConvert.SerializeObject(principal, Formatting.None);
            await galnelorService.ClearSettingsByType(SettingType.PaymentSiteSettings);
            await galnelorService.ClearSettingsByType(SettingType.PortalFlags);
            await galnelorService.ClearSettingsByType(SettingType.RecurringSchedules);
            await galnelorService.ClearSettingsByType(SettingType.SendPaymentRequestManagement);
            return await storageService.SaveAsync(KeyPrincipal, asJson);
        }

        /// <summary>
        /// Get principal object from the service level
        /// </summary>
        public async Task<Principal> GetPrincipalAsync()
        {
            // An empty store yields null; stored data that is unreadable or lacks validation info
            // on the current key throws instead.
            var stored = await storageService.GetAsync(KeyPrincipal);
            Principal result = null;
            if (!string.IsNullOrWhiteSpace(stored))
            {
                try
                {
                    result = JsonConvert.DeserializeObject<Principal>(stored);
                }
                catch (JsonException)
                {
                }
                if (result?.CurrentKey?.ValidationInfo == null)
                {
                    throw new ArgumentException(@"Currently selected account doesn't have validation info set." +
                                                $"Check constructor of type {nameof(ValidAuthItem)} if it contains" +
                                                $"an argument of type {nameof(ValidationInfo)}");
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes available principal object from the service and available storage
        /// </summary>
        public async Task<bool> DeletePrincipalAsync()
        {
            return await storageService.DeleteAsync(KeyPrincipal);
        }

        /// <summary>
        /// Set a currently selected ValidAuthItem by key change
        /// </summary>
        /// <param name="principalKey">Received key from e.g. login endpoint</param>
        public async Task<bool> SetPrincipalAsync(string principalKey)
        {
            if (string.IsNullOrWhiteSpace(principalKey)) return false;
            var p = await GetPrincipalAsync();
            var currentPrincipalKey = p?.CurrentKey?.Key;
            if (p?.ValidKeys == null) return false;
            // no key change, principal seems to be set already
            if (!string.IsNullOrWhiteSpace(currentPrincipalKey) && currentPrincipalKey.Equals(principalKey))
            {
                return false;
            }
            var nextCandidate = p.ValidKeys.FirstOrDefault(key => key.Key != null && key.Key.Equals(principalKey));
            // The guard comes before the null check, so a missing candidate may fail there rather
            // than return false.
            Guard.NotNull(nextCandidate);
            if (nextCandidate == null) return false;
            p.SetNewCurrentKey(nextCandidate);
            // Saving goes through the object overload, which also clears the cached settings for
            // the newly selected key.
            return await SetPrincipalAsync(p);
        }

        /// <summary>
        /// The signed-in principal's current key; without one, a placeholder item with empty fields
        /// and null validation info, whose only real part is the key from the SDK configuration.
        /// </summary>
        public async Task<PrincipalSimple> GetSelectedPrincipalAsync()
        {
            // The app keeps the principal it signed in with; the SDK has only its configured key.
            var signedIn = await GetPrincipalAsync();
            if (signedIn?.CurrentKey != null)
                return new PrincipalSimple(signedIn.CurrentKey, signedIn.MID, true);
            var xKey = SDKConfiguration.Instance.xKey;
            if (string.IsNullOrWhiteSpace(xKey)) throw new ArgumentException("Missing xKey value in the SDK configuration");
            var dummyValidAuthItem = new ValidAuthItem
                (
                    companyName: "",
                    companyNameAlias: "",
                    key: xKey,
                    revision: "",
                    null);
            return new PrincipalSimple(dummyValidAuthItem, string.Empty, false);
        }

        public PrincipalSimple GetSelectedPrincipal()
        {
            return GetSelectedPrincipalAsync().GetAwaiter().GetResult();
        }

        public PrincipalSimple PrincipalDetails => GetSelectedPrincipal();

        public async Task<IEnumerable<PrincipalSimple>> GetPrincipalsSimpleAsync()
        {
            var signedIn = await GetPrincipalAsync();
            if (signedIn?.ValidKeys == null)
                throw new NotSupportedException("Multiple accounts are not supported by the SDK");
            return signedIn.ValidKeys.Select(key => new PrincipalSimple(key, signedIn.MID, key.Key == signedIn.CurrentKey.Key)).ToList();
        }

        /// <summary>
        /// Returns null when no principal, current key or validation info is available.
        /// </summary>
        public async Task<int?> GetPrincipalIdAsync()
        {
            var p = await GetPrincipalAsync();
            if (p?.CurrentKey == null) return null;
            if (p.CurrentKey.ValidationInfo == null)
            {
                return null;
            }
            return p.CurrentKey.ValidationInfo.MerchantId;
        }

        /// <summary>
        /// The merchant's key is the one request field that must not leave the device in a log
        /// (Rapid7HttpService masks it too).
        /// </summary>
        public Task<List<string>> GetSensitiveFieldsList() => Task.FromResult(new List<string> { "xKey" });
    }
}
