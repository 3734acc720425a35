using BelviLix.Mobile.Common.Enums;
using BelviLix.Mobile.Common.Services.DeviceConfigurationStorage;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BelviLix
{
    /// <summary>
    /// Holds the device configuration in memory: which transaction methods are enabled and which
    /// one is the default. It starts from an empty setting.
    /// </summary>
    public class DeviceConfigurationStorageService : IDeviceConfigurationStorageService
    {
        // For the sake of obfuscation
        private const string StorageKey = "deviceconfigurationstorageUseBiH4eeVl4HoQCZ05l";
        /// <summary>
        /// Static, so every instance of the service shares this one lock.
        /// </summary>
        private static object LockObject = new object();
        private readonly IStorageService StorageService;
        private DeviceConfigurationSetting memory;

        public DeviceConfigurationStorageService(IStorageService storageSevice)
        {
            StorageService = storageSevice;
            memory = new DeviceConfigurationSetting();
        }

        /// <summary>
        /// A null disk value leaves the in-memory setting untouched. Otherwise the disk object
        /// replaces it whole, with no field-by-field merge.
        /// </summary>
        private void TrySyncDiskDataWithCurrentData(ref DeviceConfigurationSetting disk)
        {
            // Sync, dumb method.
            // Values missing on disk keep their defaults, so the disk object replaces the memory one.
            if (disk == null)
            {
                return;
            }

            memory = disk;
        }

        private class DeviceConfigurationSetting
        {
            public Dictionary<TransactionMethodType, bool> EnabledTransactionMethods
            {
                set
                {
                    // A null value is ignored, so a missing or null value keeps the empty
                    // dictionary rather than leaving the field null.
                    if (value == null) return;
                    _enabledTransactionMethods = value;
                }
            }
            private Dictionary<TransactionMethodType, bool> _enabledTransactionMethods = new Dictionary<TransactionMethodType, bool>();

            public TransactionMethodType? DefaultTransactionMethod
            {
                set
                {
                    // Null is ignored here too, so assigning null never clears a default method
                    // that is already set.
                    if (value == null) return;
                    _defaultTransactionMethod = value;
                }
            }

            private TransactionMethodType? _defaultTransactionMethod = null;
        }
    }
}
