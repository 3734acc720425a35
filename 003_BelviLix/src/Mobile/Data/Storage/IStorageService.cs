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
    }
}
