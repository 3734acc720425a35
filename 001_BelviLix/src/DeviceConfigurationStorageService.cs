/*
 * Keeps the device configuration in one in-memory object: which transaction methods are enabled,
 * the default one, and a terminal name and ID. The constructor loads it once from key-value
 * storage, and it is serialized whole back to the same key after every change. Getters read only
 * memory, and every setter or upsert changes memory first and then calls Save. The boolean and
 * index properties are views over the same two fields, so setting one of them can change what the
 * others return.
 */
using BelviLix.Mobile.Common.Enums;
using BelviLix.Mobile.Common.Services.DeviceConfigurationStorage;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelviLix.Domain.Enums;

namespace BelviLix
{
    public class DeviceConfigurationStorageService : IDeviceConfigurationStorageService
    {
        // For the sake of obfuscation
        private const string StorageKey = "deviceconfigurationstorageUseBiH4eeVl4HoQCZ05l";
        /// <summary>
        /// Static, so it is shared by every instance of the service, and it guards only the
        /// serialization in Save.
        /// </summary>
        private static object LockObject = new object();
        private readonly IStorageService StorageService;
        private DeviceConfigurationSetting memory;

        public DeviceConfigurationStorageService(IStorageService storageSevice)
        {
            StorageService = storageSevice;
            memory = new DeviceConfigurationSetting();
            // Blocks on the async read. A missing value becomes an empty string, which Newtonsoft
            // deserializes to null, so the fresh default object created above stays in use.
            var disk = JsonConvert.DeserializeObject<DeviceConfigurationSetting>(StorageService.GetAsync(StorageKey).GetAwaiter().GetResult() ?? "");
            TrySyncDiskDataWithCurrentData(ref disk);
        }

        /// <summary>
        /// The in-memory setting is written to storage whole after each change.
        /// </summary>
        private Task<bool> Save()
        {
            string data;
            lock (LockObject)
                data = JsonConvert.SerializeObject(memory);
            return StorageService.SaveAsync(StorageKey, data);
        }

        public Dictionary<TransactionMethodType, bool> GetEnabledTransactionMethods() => memory.EnabledTransactionMethods;

        public Task<bool> UpsertetEnabledTransactionMethods(TransactionMethodType type, bool newValue)
        {
            // Indexer assignment adds the key if it is absent or overwrites it if present, which
            // gives the upsert behaviour.
            memory.EnabledTransactionMethods[type] = newValue;
            return Save();
        }

        public TransactionMethodType? GetDefaultTransactionMethod() => memory.DefaultTransactionMethod;

        /// <summary>
        /// Null clears the default (the setting's own setter ignores null, so the field is reset here).
        /// </summary>
        public Task<bool> UpsertetDefaultTransactionMethod(TransactionMethodType? type)
        {
            if (type == null)
                memory = new DeviceConfigurationSetting { EnabledTransactionMethods = memory.EnabledTransactionMethods, DeviceName = memory.DeviceName, DeviceID = memory.DeviceID };
            else
                memory.DefaultTransactionMethod = type;
            return Save();
        }

        /// <summary>
        /// A type with no entry in the dictionary counts as disabled.
        /// </summary>
        bool IsEnabled(TransactionMethodType type) => memory.EnabledTransactionMethods.TryGetValue(type, out var enabled) && enabled;

        public bool IsBluetoothDeviceEnabled
        {
            get => IsEnabled(TransactionMethodType.BluetoothDevice);
            set => _ = UpsertetEnabledTransactionMethods(TransactionMethodType.BluetoothDevice, value);
        }

        public bool IsBluetoothDeviceDefaultTransactionMethod
        {
            get => GetDefaultTransactionMethod() == TransactionMethodType.BluetoothDevice;
            set => SetDefault(TransactionMethodType.BluetoothDevice, value);
        }

        /// <summary>
        /// 0 makes the network terminal the default transaction method, 1 the phone itself.
        /// </summary>
        public int SelectedDeviceIndex
        {
            // Any default other than IPDevice, including no default at all, reads as 1; for
            // example, a Bluetooth default gives 1.
            get => GetDefaultTransactionMethod() == TransactionMethodType.IPDevice ? 0 : 1;
            // Setting 1 clears the default only when it is IPDevice and does not set any other
            // method, so with a Bluetooth default it leaves Bluetooth in place.
            set => SetDefault(TransactionMethodType.IPDevice, value == 0);
        }

        /// <summary>
        /// The default network terminal's name and address.
        /// </summary>
        public string DeviceName
        {
            get => memory.DeviceName;
            // Memory changes before Save takes its snapshot, and the returned save task is
            // discarded.
            set { memory.DeviceName = value; _ = Save(); }
        }

        public string DeviceID
        {
            get => memory.DeviceID;
            set { memory.DeviceID = value; _ = Save(); }
        }

        public Task<bool> UpsertBool(bool value, DeviceConfigurationType type) =>
            UpsertetEnabledTransactionMethods(TransactionMethodType.TapToPhone, value);

        void SetDefault(TransactionMethodType type, bool isDefault)
        {
            if (isDefault)
                _ = UpsertetDefaultTransactionMethod(type);
            else if (GetDefaultTransactionMethod() == type)
                _ = UpsertetDefaultTransactionMethod(null);
        }

        private void TrySyncDiskDataWithCurrentData(ref DeviceConfigurationSetting disk)
        {
            // Sync, dumb method.
            // Values missing on disk keep their defaults, so the disk object replaces the memory one.
            if (disk == null)
            {
                return;
            }

            // A non-null disk object fully replaces the memory one; nothing is merged field by
            // field.
            memory = disk;
        }

        /// <summary>
        /// The shape written to and read from storage as JSON. Because both setters ignore null, a
        /// JSON null leaves the field's starting value, which is an empty dictionary or no default.
        /// </summary>
        private class DeviceConfigurationSetting
        {
            public Dictionary<TransactionMethodType, bool> EnabledTransactionMethods
            {
                set
                {
                    if (value == null) return;
                    _enabledTransactionMethods = value;
                }
                get => _enabledTransactionMethods;
            }
            private Dictionary<TransactionMethodType, bool> _enabledTransactionMethods = new Dictionary<TransactionMethodType, bool>();

            public TransactionMethodType? DefaultTransactionMethod
            {
                set
                {
                    if (value == null) return;
                    _defaultTransactionMethod = value;
                }
                get => _defaultTransactionMethod;
            }

            private TransactionMethodType? _defaultTransactionMethod = null;

            public string DeviceName { get; set; }
            public string DeviceID { get; set; }
        }
    }
}
