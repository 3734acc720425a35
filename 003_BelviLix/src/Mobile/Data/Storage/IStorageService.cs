using System.Threading.Tasks;

namespace BelviLix.Mobile.Data.Storage
{
    /// <summary>
    /// Async key/value store; the bool results report whether a save or delete succeeded.
    /// </summary>
    public interface IStorageService
    {
        Task<bool> SaveAsync(string key, string data);
        Task<string> GetAsync(string key);
        Task<bool> DeleteAsync(string key);
        /// <summary>
        /// An object kept as JSON under a key: read (default when none is kept) and written.
        /// </summary>
        T ReadObject<T>(string key);
        void PutObject<T>(T value, string key);
        Task<bool> SaveToSecureAsync(string key, string data);
        /// <summary>
        /// IsSuccess when the key holds a value, which is in ResultData.
        /// </summary>
        Task<StorageReadResult> TryGetFromSecureAsync(string key);
    }

    public class StorageReadResult
    {
        public bool IsSuccess { get; set; }
        public string ResultData { get; set; }
    }
}
