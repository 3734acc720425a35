using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IDeviceConfigurationStorageService
    {
        /// <summary>
        /// Maps each transaction method to whether it is enabled in the device settings.
        /// </summary>
        Dictionary<TransactionMethodType, bool> GetEnabledTransactionMethods();
        Task<bool> UpsertetEnabledTransactionMethods(TransactionMethodType type, bool newValue);
        TransactionMethodType? GetDefaultTransactionMethod();
        /// <summary>
        /// Passing null clears the default, leaving no transaction method preselected.
        /// </summary>
        Task<bool> UpsertetDefaultTransactionMethod(TransactionMethodType? type);
    }
}
