/*
 * Contract that returns the cached transaction custom labels synchronously.
 */
namespace BelviLix.Domain.Services
{
    public interface ITransactionCustomLabelsCache
    {
        LoadTransactionCustomLabelsData GetTransactionCustomLabelsCache();
    }
}
