using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain.Enums;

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

        /// <summary>
        /// The device settings screens' switches, over the enabled and default transaction methods;
        /// SelectedDeviceIndex 0 makes the network terminal the default, 1 the phone.
        /// </summary>
        bool IsBluetoothDeviceEnabled { get; set; }
        bool IsBluetoothDeviceDefaultTransactionMethod { get; set; }
        int SelectedDeviceIndex { get; set; }
        string DeviceName { get; set; }
        string DeviceID { get; set; }
        Task<bool> UpsertBool(bool value, DeviceConfigurationType type);
    }
}
