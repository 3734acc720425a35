/*
 * Persists device configuration as JSON under a fixed key through IStorageService. Each read and
 * write runs inside one lock shared by all instances. A successful save also keeps the parsed
 * configuration in memory. Later reads then overlay that in-memory device list, settings and host
 * overrides onto the stored copy before serializing it back. The enable methods read through
 * GetDataAsync, change one transaction method flag, and call SaveDataAsync only when the flag
 * actually changes.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data.Storage;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace BelviLix
{
    public class DeviceConfigurationStorageService : IDeviceConfigurationStorageService
    {
        private const string StorageKey = "deviceconfigurationstorageUseBiH4eeVl4HoQCZ05l";
        private readonly IStorageService StorageService;

        // Treat this as a static variable.
        private static object LockObject = new ();

        /// <summary>
        /// Stays null until a save succeeds; after that its values win over the stored ones on
        /// every read.
        /// </summary>
        private DeviceConfigurationSetting memory;

        private void TrySyncDiskDataWithCurrentData(ref DeviceConfigurationSetting disk)
        {
            // These fields must be set. Otherwise, this data is useless.
            disk.Setting ??= string.Empty;
            disk.IdTechWFDevices ??= new List<string>();

            // The default-method check runs on the settings as read from storage, before any
            // in-memory overlay.
            CheckIfDefaultTransactionMethodExistInEnabledMetods(ref disk);

            if (memory == null)
                return;

            // Clear then AddRange copies the in-memory entries into the stored list; a null
            // in-memory list leaves it empty.
            disk.IdTechWFDevices.Clear();
            if (memory.IdTechWFDevices != null)
                disk.IdTechWFDevices.AddRange(memory.IdTechWFDevices);

            disk.Settings = memory.Settings;
            disk.OverrideIPosHostProduction = memory.OverrideIPosHostProduction;
            disk.OverrideIPosHostSandbox = memory.OverrideIPosHostSandbox;
        }

        private void CheckIfDefaultTransactionMethodExistInEnabledMetods(ref DeviceConfigurationSetting setting)
        {
            // The query is lazy, so key parsing happens inside Contains, which finishes before the
            // Remove below. Only entries whose value is boolean true count. A key that is not a
            // TransactionMethodType name makes Enum.Parse throw. If the default method is not
            // among the enabled ones, the Default key is removed.
            var ableTypes = setting.Settings.Where(x => x.Value is bool && (bool)x.Value == true)
                                            .Select(x => (TransactionMethodType)Enum.Parse(typeof(TransactionMethodType), x.Key))
                                            .Select(x => (TransactionMethodType?)x);

            var defaultTransactionMethod = setting.GetDefaultTransactionMethod();
            if (ableTypes.Contains(defaultTransactionMethod) == false)
            {
                setting.Settings.Remove(nameof(TransactionMethodType.Default));
            }
        }

        public DeviceConfigurationStorageService(IStorageService storageSevice)
        {
            memory = null;
            StorageService = storageSevice;
        }

        public async Task<string> GetDataAsync()
        {
            // Await is not allowed inside lock, so the synchronous locked body reports success or
            // cancellation through this source, and the await after the lock observes it.
            TaskCompletionSource<bool> t = new TaskCompletionSource<bool>();

            DeviceConfigurationSetting getDeviceSetting()
            {
                // Create disk storage version of the data.

                // Get data.
                var disk = new DeviceConfigurationSetting();

                try
                {
                    string dataJson = StorageService.Get(StorageKey);
                    disk = JsonSerializer.Deserialize<DeviceConfigurationSetting>(dataJson);
                    t.TrySetResult(true);
                }
                catch(TaskCanceledException)
                {
                    t.TrySetCanceled();
                }
                return disk;
            }

            DeviceConfigurationSetting disk = null;
            lock (LockObject)
            {
                disk = getDeviceSetting();
            }
            // If the read was cancelled, this await throws TaskCanceledException; any other
            // exception from the read has already propagated out of the lock.
            await t.Task;

            // The in-memory overlay runs after the lock is released.
            TrySyncDiskDataWithCurrentData(ref disk);

            return JsonSerializer.Serialize(disk);
        }

        public async Task<bool> SaveDataAsync(string data)
        {
            TaskCompletionSource<bool> t = new TaskCompletionSource<bool>();

            bool saveDataToDisk()
            {
                try
                {
                    StorageService.Save(StorageKey, data);
                    // Memory is updated only after the write; if parsing then throws, the data is
                    // already stored but memory keeps its earlier value.
                    memory = JsonSerializer.Deserialize<DeviceConfigurationSetting>(data);
                    t.TrySetResult(true);
                }
                catch (TaskCanceledException)
                {
                    t.TrySetCanceled();
                    return false;
                }
                return true;
            }

            bool isSaved = false;
            lock (LockObject)
            {
                isSaved = saveDataToDisk();
            }
            // A cancelled save makes this await throw TaskCanceledException instead of returning.
            await t.Task;

            return isSaved;
        }

        public async Task<bool> EnableTransactionMethodAsync(TransactionMethodType? type)
        {
            TaskCompletionSource<bool> taskIsSaved = new TaskCompletionSource<bool>();

            async Task<bool> EnableTransaction()
            {
                // Reading through GetDataAsync means the change is applied on top of the in-memory
                // overlay, and the later save refreshes memory too.
                string data = await GetDataAsync();
                var disk = JsonSerializer.Deserialize<DeviceConfigurationSetting>(data);

                bool originalValue = disk.EnableTransactionMethodType(type);
                // The returned value is treated as the prior state: only when it was false is the
                // updated configuration written back.
                if (originalValue == false)
                {
                    bool successSavingDataToDisk = await SaveDataAsync(JsonSerializer.Serialize(disk));
                    if (successSavingDataToDisk == false)
                    {
                        // Cancelling here makes the await on taskIsSaved throw
                        // TaskCanceledException.
                        taskIsSaved.TrySetCanceled();
                        return false;
                    }
                }
                taskIsSaved.TrySetResult(true);
                return true;
            }

            bool isEnabled = await EnableTransaction();
            await taskIsSaved.Task;
            return isEnabled;
        }

        public async Task<bool> EnableTransactionMethodAsync(TransactionMethodType type, bool newValue)
        {
            TaskCompletionSource<bool> taskIsSaved = new TaskCompletionSource<bool>();

            async Task<bool> EnableTransaction()
            {
                string data = await GetDataAsync();
                var disk = JsonSerializer.Deserialize<DeviceConfigurationSetting>(data);

                bool originalValue = disk.EnableTransactionMethodType(type, newValue);
                // With newValue true, a stored false returns false, so the data is saved; a stored
                // true skips the save and the method still returns true.
                if (originalValue != newValue)
                {
                    data = JsonSerializer.Serialize(disk);
                    bool successSavingToDisk = await SaveDataAsync(data);
                    if (successSavingToDisk == false)
                    {
                        taskIsSaved.TrySetCanceled();
                        return false;
                    }
                }
                taskIsSaved.TrySetResult(true);
                return true;
            }

            bool isEnabled = await EnableTransaction();
            await taskIsSaved.Task;
            return isEnabled;
        }
    }
}
