/*
 * Persists the PEDevice list as one JSON string under a single key in IStorageService. Every
 * operation loads the whole list, changes it in memory and writes the full list back, with no
 * caching between calls. LoadALLAsync returns an empty list when nothing is stored or the read or
 * parse throws. UpsertAsync merges incoming devices by ConnectionType and keeps at most one of the
 * stored entries selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Mobile.Data.Models;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;

namespace BelviLix
{
    public class IPDeviceStorageService : IIPDeviceStorageService
    {
        private readonly IStorageService storageService;
        /// <summary>
        /// Every method reads and writes this single entry, so all device data lives under one key.
        /// </summary>
        private const string StorageKey = "ipdevicestorageH1GtT4YHzj0LsG16wxL5";


        public IPDeviceStorageService(IStorageService storageService)
        {
            this.storageService = storageService;
        }

        /// <summary>
        /// Over the app's secure storage.
        /// </summary>
        public IPDeviceStorageService() : this(new StorageService())
        {
        }

        /// <summary>
        /// Blocks on the async load and returns null when no device is marked selected.
        /// </summary>
        public PEDevice LoadSelectedDevice() =>
            LoadALLAsync().GetAwaiter().GetResult().FirstOrDefault(d => d.IsSelected);

        Task<bool> Save(List<PEDevice> devices) =>
            storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(devices));

        public async Task<bool> UpsertDevice(PEDevice device, bool keepOldDevice = false)
        {
            var devices = await LoadALLAsync();
            // Removes the entry with the same Id and, unless keepOldDevice is set, the entry it
            // replaces. For example, device Id 5 with OldDevice Id 3 removes both 5 and 3, then
            // appends 5.
            devices.RemoveAll(d => d.Id == device.Id || (!keepOldDevice && device.OldDevice != null && d.Id == device.OldDevice.Id));
            devices.Add(device);
            return await Save(devices);
        }

        public async Task<bool> UpdateIPDevice(PEDevice device)
        {
            var devices = await LoadALLAsync();
            var index = devices.FindIndex(d => d.Id == device.Id);
            // An unknown Id writes nothing and returns false.
            if (index < 0)
                return false;
            devices[index] = device;
            return await Save(devices);
        }

        public async Task<bool> RemoveIPDevice(string name)
        {
            var devices = await LoadALLAsync();
            // Every device with a matching Name is removed, not only the first.
            devices.RemoveAll(d => d.Name == name);
            return await Save(devices);
        }

        public async Task<bool> DeviceExists(PEDevice device) =>
            (await LoadALLAsync()).Exists(d => d.Id == device.Id);

        public async Task<List<PEDevice>> LoadALLAsync()
        {
            List<PEDevice> data = new List<PEDevice>();
            try
            {
                var localData = await storageService.GetAsync(StorageKey);
                if (string.IsNullOrEmpty(localData))
                    return data;

                return JsonConvert.DeserializeObject<List<PEDevice>>(localData);
            }
            catch(Exception e)
            {
                return data;
            }
        }
        
        public async Task<bool> UpsertAsync(List<PEDevice> devices)
        {
            var row = new List<PEDevice>();

            // Placeholders and devices without a ServerIP are not stored as real devices.
            var data = devices.Where(item => !string.IsNullOrEmpty(item.ServerIP) &&
                                             item.ConnectionType != EnumConnectionType.AddDevice).ToList();
            if (data.Count == 0)
            {
                // When nothing qualifies, a bare AddDevice placeholder is merged instead.
                data = new List<PEDevice>
                {
                    new PEDevice
                    {
                        ConnectionType = EnumConnectionType.AddDevice
                    },
                };
            }
            else
            {
                foreach (var item in data)
                {
                    item.ModifiedBy = CKSettings.ActiveUsername;
                    item.ModifiedDate = DateTime.UtcNow;
                }
            }
            var localData = await storageService.GetAsync(StorageKey);
            if (!string.IsNullOrEmpty(localData))
            {
                row = JsonConvert.DeserializeObject<List<PEDevice>>(localData);
            }
            
            foreach (var device in data)
            {
                // The first stored entry of the same ConnectionType is removed, so each incoming
                // device replaces one stored device of its type.
                var index = row.FindIndex(t => t.ConnectionType == device.ConnectionType);
                if (index >= 0)
                {
                    row.RemoveAt(index);
                }
            
                // An incoming selected device deselects the earlier selection, so selection does
                // not pile up across entries.
                var previousSelectedIndex = row.FindIndex(t => t.IsSelected);
                if (previousSelectedIndex >= 0 && device.IsSelected)
                {
                    row[previousSelectedIndex].IsSelected = false;
                }
                row.Add(device);
            }
            return await storageService.SaveAsync(StorageKey, JsonConvert.SerializeObject(row));
        }
    }
}
