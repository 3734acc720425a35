/*
 * Implements IStorageService on Xamarin.Essentials SecureStorage, storing strings by key and
 * objects as System.Text.Json text; the object methods block on the asynchronous platform calls
 * with GetAwaiter().GetResult().
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace BelviLix.Mobile.Data.Storage
{
    public class StorageService : IStorageService
    {
        public StorageService()
        { 
        }

        public Task<bool> DeleteAsync(string key)
        {
            return Task.FromResult(SecureStorage.Remove(key));
        }

        public async Task<string> GetAsync(string key)
        {
            return await SecureStorage.GetAsync(key);
        }

        public async Task<bool> SaveAsync(string key, string data)
        {
            try
            {
                await SecureStorage.SetAsync(key, data);
            }
            catch
            {
                // Any exception from SetAsync is swallowed and reported as false.
                return false;
            }

            return true;
        }

        public T ReadObject<T>(string key)
        {
            var json = SecureStorage.GetAsync(key).GetAwaiter().GetResult();
            // A missing or empty entry returns default(T) without calling the deserializer.
            return string.IsNullOrEmpty(json) ? default : System.Text.Json.JsonSerializer.Deserialize<T>(json);
        }

        public void PutObject<T>(T value, string key) => SecureStorage.SetAsync(key, System.Text.Json.JsonSerializer.Serialize(value)).GetAwaiter().GetResult();

        public Task<bool> SaveToSecureAsync(string key, string data) => SaveAsync(key, data);

        public async Task<StorageReadResult> TryGetFromSecureAsync(string key)
        {
            var data = await GetAsync(key);
            // Success only means a value was found for the key; an absent key gives IsSuccess
            // false and null data.
            return new StorageReadResult { IsSuccess = data != null, ResultData = data };
        }
    }
}
