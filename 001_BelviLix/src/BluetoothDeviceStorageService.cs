/*
 * Keeps the list of saved Bluetooth devices as one JSON array under a single fixed key in the
 * injected storage service. AddDevice, SaveConnectedDevice and DeleteConnectedDevice each load the
 * whole list, change it in memory and write the whole list back, so every write replaces what was
 * stored. LoadDevices yields null when nothing is stored, and GetConnectedDevices turns that into
 * an empty list for the update methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;


namespace BelviLix
{
    public class BluetoothDeviceStorageService : IBluetoothDeviceStorageService
    {
        private readonly IStorageService storageService;

        const string StorageKey = "bluetoothdevicestorage0yC9LB8G2Ac4NcB69oQu";

        public BluetoothDeviceStorageService(IStorageService storageService)
        {
            this.storageService = storageService;
        }

        /// <summary>
        /// Makes the given device the single selected one. For example, if the store holds [A
        /// selected, B], adding C gives [A, B, C selected]. Adding a device with B's Identifier
        /// gives [A, B selected], keeping the stored B entry rather than the passed object.
        /// </summary>
        public async Task<bool> AddDevice(BluetoothSettingsDevice device)
        {
            //Find out if we have storage for device or if we have to write new.
            var deviceString = await storageService.GetAsync(StorageKey);

            //Devices to store. If first storing, just serialize the one device and return.
            List<BluetoothSettingsDevice> devices;
            if (string.IsNullOrEmpty(deviceString))
            {
                device.IsSelected = true;
                devices = new List<BluetoothSettingsDevice>{ device };
                return await storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(devices));
            }

            //We have devices stored, need to find it.
            devices = await LoadDevices();

            //make sure there are no duplicates that already exist.
            devices = devices.Distinct().ToList();
            var found = devices.FirstOrDefault(x => x.Identifier == device.Identifier);

            //Set the item as selected.
            devices.ForEach(x => x.IsSelected = false);
            device.IsSelected = true;

            //Add the new device to the list.
            if(found == null)
            {
                devices.Add(device);
                return await storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(devices));
            }

            // The passed device was marked selected above but is not stored on this path; only the
            // existing entry is written, with its stored fields kept.
            found.IsSelected = true;
            await storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(devices));
            return true;
        }

        public async Task<List<BluetoothSettingsDevice>> LoadDevices()
        {
            var deviceString = await storageService.GetAsync(StorageKey);
            if (string.IsNullOrEmpty(deviceString))
                return null;

            return JsonConvert.DeserializeObject<List<BluetoothSettingsDevice>> (deviceString);
        }

        public Task<bool> SaveDevices(List<BluetoothSettingsDevice> devices) =>
            storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(devices));

        public async Task<List<BluetoothSettingsDevice>> GetConnectedDevices() =>
            await LoadDevices() ?? new List<BluetoothSettingsDevice>();

        public async Task<bool> SaveConnectedDevice(BluetoothSettingsDevice device)
        {
            var devices = await GetConnectedDevices();
            // Updates or adds by Identifier: a match is replaced in place and keeps its position
            // in the list, otherwise the device is appended at the end.
            var index = devices.FindIndex(x => x.Identifier == device.Identifier);
            if (index >= 0)
                devices[index] = device;
            else
                devices.Add(device);
            return await SaveDevices(devices);
        }

        public async Task<bool> DeleteConnectedDevice(BluetoothSettingsDevice device)
        {
            var devices = await GetConnectedDevices();
            // Removes every entry with that Identifier; when none matches, the unchanged list is
            // still written back.
            devices.RemoveAll(x => x.Identifier == device.Identifier);
            return await SaveDevices(devices);
        }
    }
}
