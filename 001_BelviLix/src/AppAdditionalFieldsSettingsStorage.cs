/*
 * Keeps one on/off flag per additional-field type in memory and mirrors those flags into secure
 * storage as a single JSON dictionary under one key. Upsert writes the flag to memory first.
 * SetIsEnabledAsync then reads the stored JSON, reconciles it with memory through
 * TrySyncDiskDataWithCurrentData, and saves. Reads pass through the same reconciliation, so memory
 * wins: stored values that differ are overwritten and stored types missing from memory are
 * dropped. ClearAll empties both memory and storage.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using static System.Collections.Specialized.BitVector32;

namespace BelviLix
{
    public class AppAdditionalFieldsSettingsStorage : IAdditionalFieldsSettingsStorage
    {

        private const string StorageKey = "newstorageTranscx382actionSrv1c3";
        private static object LockObject = new object();

        readonly IStorageService StorageService;
        /// <summary>
        /// Flags set through Upsert in this instance; reconciliation treats this dictionary as
        /// authoritative over the stored copy.
        /// </summary>
        private Dictionary<AdditionalFieldsSettingsType, bool> memory = new Dictionary<AdditionalFieldsSettingsType, bool>();

        public AppAdditionalFieldsSettingsStorage(IStorageService storageService)
        {
            StorageService = storageService;
        }

        /// <summary>
        /// Makes disk match memory. If disk is missing or empty and memory has entries, disk
        /// becomes the memory dictionary itself and is saved. Otherwise memory values are added or
        /// overwritten, and stored keys absent from memory are removed; it saves only when
        /// something changed. Example: disk {A:true, B:false} and memory {A:false} give {A:false},
        /// which is saved.
        /// </summary>
        private void TrySyncDiskDataWithCurrentData(ref Dictionary<AdditionalFieldsSettingsType, bool> disk)
        {
            if ((disk == null || disk.Count == 0) && memory.Count > 0)
            {
                disk = memory;
                
                string json = JsonSerializer.Serialize(disk);
                StorageService.SaveToSecureAsync(StorageKey, json);

                return;
            }
            
            // Keys are collected first because removing entries from a dictionary while
            // enumerating it throws.
            var keysToRemove = new List<AdditionalFieldsSettingsType>();
            bool storageShouldBeUpdated = false;
            
            foreach (var item in memory) {
                if (disk.TryGetValue(item.Key, out bool isEnabled))
                {
                    if (isEnabled != item.Value)
                    {
                        disk[item.Key] = item.Value;
                        storageShouldBeUpdated = true;
                    }
                }
                else
                {
                    disk[item.Key] = item.Value;
                    storageShouldBeUpdated = true;
                }
            }


            foreach (var item in disk) {
                if (!memory.ContainsKey(item.Key)) {
                    keysToRemove.Add(item.Key);
                    storageShouldBeUpdated = true;
                }
            }

            foreach (var item in keysToRemove)
                disk.Remove(item);


            if (storageShouldBeUpdated)
            {
                string json = JsonSerializer.Serialize(disk);
                StorageService.SaveToSecureAsync(StorageKey, json);
            }
        }

        /// <summary>
        /// A failed read leaves disk null, so the stored data is rebuilt from memory during sync.
        /// An Unknown type is not written, though the sync may still have saved.
        /// </summary>
        public async Task SetIsEnabledAsync(AdditionalFieldsSettingsType type, bool newValue)
        {
            var srRead = await StorageService.TryGetFromSecureAsync(StorageKey);

            Dictionary<AdditionalFieldsSettingsType, bool> disk = null;
            if (srRead.IsSuccess)
            {
                disk = JsonSerializer.Deserialize<Dictionary<AdditionalFieldsSettingsType, bool>>(srRead.ResultData);
            }

            TrySyncDiskDataWithCurrentData(ref disk);

            if (type != AdditionalFieldsSettingsType.Unknown)
            {
                disk[type] = newValue;

                string json = JsonSerializer.Serialize(disk);
                await StorageService.SaveToSecureAsync(StorageKey, json);
            }
        }

        /// <summary>
        /// Returns false both when nothing can be read and when the reconciled dictionary has no
        /// entry for the type.
        /// </summary>
        public async Task<bool> TryGetIsEnabledAsync(AdditionalFieldsSettingsType type)
        {
            var srRead = await StorageService.TryGetFromSecureAsync(StorageKey);
            if (srRead.IsSuccess)
            {
                var disk = JsonSerializer.Deserialize<Dictionary<AdditionalFieldsSettingsType, bool>>(srRead.ResultData);
                
                TrySyncDiskDataWithCurrentData(ref disk);
                
                if (disk.TryGetValue(type, out var value))
                {
                    return value;
                }
            }


            return false;
        }

        /// <summary>
        /// The flags set in this run; storage follows them.
        /// </summary>
        public Dictionary<AdditionalFieldsSettingsType, bool> GetSettings() => new Dictionary<AdditionalFieldsSettingsType, bool>(memory);

        /// <summary>
        /// Memory is updated before the storage write so the sync step keeps the new value rather
        /// than overwriting it; the result is true in every case that returns.
        /// </summary>
        public async Task<bool> Upsert(AdditionalFieldsSettingsType type, bool newValue)
        {
            memory[type] = newValue;
            await SetIsEnabledAsync(type, newValue);
            return true;
        }

        /// <summary>
        /// The result is whatever DeleteAsync reports for removing the stored key.
        /// </summary>
        public Task<bool> ClearAll()
        {
            memory.Clear();
            return StorageService.DeleteAsync(StorageKey);
        }

        /// <summary>
        /// Writes memory as it stands, without reading or merging the stored copy.
        /// </summary>
        public void StoreSettings() => StorageService.SaveToSecureAsync(StorageKey, JsonSerializer.Serialize(memory));
    }
}
