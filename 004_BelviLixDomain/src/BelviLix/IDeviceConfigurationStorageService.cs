/*
 * Contract for storing device settings: which transaction method types are enabled, and an
 * optional default method that may be null; both upsert methods complete asynchronously with a
 * bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IDeviceConfigurationStorageService
    {
        Dictionary<TransactionMethodType, bool> GetEnabledTransactionMethods();
        Task<bool> UpsertetEnabledTransactionMethods(TransactionMethodType type, bool newValue);
        TransactionMethodType? GetDefaultTransactionMethod();
        Task<bool> UpsertetDefaultTransactionMethod(TransactionMethodType? type);

    }
}
