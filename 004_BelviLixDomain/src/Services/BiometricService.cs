/*
 * Saves and loads biometric credential data as one JSON string in the storage service under a
 * single fixed key, and clearing deletes that key. Reads return null instead of throwing when the
 * data is missing or unreadable, so callers must null-check the result.
 */
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;

namespace BelviLix.Domain.Services {
    public class BiometricService : IBiometricService {

        /// <summary>
        /// All three operations share this one key, so each save replaces the earlier entry.
        /// </summary>
        private const string KeyStorageBiometricCredentialData = "E_1A1d2sA1f8qihg8_l2j4ElbjN3iq";
        readonly IStorageService storageService;

        public BiometricService(IStorageService storageService) {
            this.storageService = storageService;
        }

        public async Task<bool> ClearBiometricCredentialData()
        {
            return await storageService.DeleteAsync(KeyStorageBiometricCredentialData);
        }

        public async Task<BiometricCredentialData> GetBiometricCredentialData()
        {
            var stored = await storageService.GetAsync(KeyStorageBiometricCredentialData);
            BiometricCredentialData biometricCredentialData = null;
            // Null, empty or whitespace-only stored text skips deserialization and yields null.
            if (!string.IsNullOrWhiteSpace(stored))
            {
                // Malformed JSON raises JsonException, which is swallowed so the method returns
                // null, just as for missing data.
                try
                {
                    biometricCredentialData = JsonConvert.DeserializeObject<BiometricCredentialData>(stored);
                }
                catch (JsonException)
                {
                }
            }

            return biometricCredentialData;
        }

        public async Task<bool> PersistBiometricCredentialData(BiometricCredentialData biometricCredentialData)
        {
            var asJson = JsonConvert.SerializeObject(biometricCredentialData, Formatting.None);
            return await storageService.SaveAsync(KeyStorageBiometricCredentialData, asJson);
        }
    }
}
