/*
 * Keeps on/off flags for a fixed set of additional fields as a dictionary held in an
 * IStorageService under one key, with a copy kept in memory. The constructor reads storage, fills
 * in any missing known field and keeps the result. GetValue and GetSettings read only that copy,
 * while SaveValue and ClearAll rebuild it and write back. One static lock orders every access
 * across all instances. A second implementation reports every field as off and refuses all writes.
 */
using BelviLix.Mobile.Data.Storage;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
	public class AdditionalFieldsSettingsStorage : IAdditionalFieldsSettingsStorage
	{
		private readonly IStorageService StorageService;
		private const string StorageKey = "newstorageTranscx382actionSrv1c3";
		/// <summary>
		/// The in-memory copy is replaced as a whole rather than edited in place, and it is never
		/// null once the constructor finishes.
		/// </summary>
		private Dictionary<AdditionalFieldsSettingsType, bool> memory;
		/// <summary>
		/// Static, so every instance shares it and read-modify-write sequences over the same
		/// storage key never interleave.
		/// </summary>
		private static object LockObject = new object();

		public AdditionalFieldsSettingsStorage(IStorageService storageService)
		{
			StorageService = storageService;
			lock (LockObject)
			{
				// Storage is read here once; after that, GetValue never touches storage until
				// SaveValue or ClearAll replace memory.
				Dictionary<AdditionalFieldsSettingsType, bool> initialInDisk = StorageService.ReadObject<Dictionary<AdditionalFieldsSettingsType, bool>>(StorageKey);
				TrySyncDiskDataWithCurrentData(ref initialInDisk);
				memory = initialInDisk;
			}
		}

		private void TrySyncDiskDataWithCurrentData(ref Dictionary<AdditionalFieldsSettingsType, bool> disk)
		{
			// A missing stored dictionary is created and any known field missing from it starts off (false);
			// the defaults are written back at once, so later reads find them.
			int countBefore = disk == null ? -1 : disk.Count;
			if (disk == null)
			{
				disk = new Dictionary<AdditionalFieldsSettingsType, bool>();
			}
			AddMissing(disk, AdditionalFieldsSettingsType.Amount);
			AddMissing(disk, AdditionalFieldsSettingsType.Comment);
			AddMissing(disk, AdditionalFieldsSettingsType.Model);
			AddMissing(disk, AdditionalFieldsSettingsType.PO);
			AddMissing(disk, AdditionalFieldsSettingsType.Serial);
			AddMissing(disk, AdditionalFieldsSettingsType.State);
			AddMissing(disk, AdditionalFieldsSettingsType.Tax);
			AddMissing(disk, AdditionalFieldsSettingsType.FollowUp);
			AddMissing(disk, AdditionalFieldsSettingsType.StreetNumber);
			AddMissing(disk, AdditionalFieldsSettingsType.ZipCode);
			// countBefore is -1 for a null dictionary, so a new one always differs and is written.
			// A stored dictionary holding 8 of the 10 fields grows to 10 and is written. One that
			// already holds all 10 causes no write.
			if (countBefore != disk.Count)
			{
				StorageService.PutObject<Dictionary<AdditionalFieldsSettingsType, bool>>(disk, StorageKey);
			}
		}

		private static void AddMissing(Dictionary<AdditionalFieldsSettingsType, bool> disk, AdditionalFieldsSettingsType type)
		{
			// Existing values are kept, so a field already on stays on.
			if (!disk.ContainsKey(type))
			{
				disk[type] = false;
			}
		}

		public async Task<bool> GetValue(AdditionalFieldsSettingsType type)
		{
			lock (LockObject)
			{
				// Every known type is found: a type missing from the stored dictionary is filled
				// with a default when storage is read.
				return memory[type];
			}
		}

		public async Task<bool> SaveValue(AdditionalFieldsSettingsType type, bool newValue)
		{
			lock (LockObject)
			{
				// Storage is reread rather than trusting memory, so changes written by another
				// instance are merged before this value is applied.
				Dictionary<AdditionalFieldsSettingsType, bool> disk = StorageService.ReadObject<Dictionary<AdditionalFieldsSettingsType, bool>>(StorageKey);
				TrySyncDiskDataWithCurrentData(ref disk);
				memory = disk;
				// An unchanged value causes no write, but memory is still refreshed from the
				// reread storage.
				if (disk[type] == newValue)
				{
					return true;
				}
				else
				{
					disk[type] = newValue;
					memory = disk;
					StorageService.PutObject<Dictionary<AdditionalFieldsSettingsType, bool>>(disk, StorageKey);
				}
			}
			return true;
		}

		public Dictionary<AdditionalFieldsSettingsType, bool> GetSettings()
		{
			// A copy is returned, so callers editing it leave memory unchanged.
			lock (LockObject)
				return new Dictionary<AdditionalFieldsSettingsType, bool>(memory);
		}

		public Task<bool> Upsert(AdditionalFieldsSettingsType type, bool newValue) => SaveValue(type, newValue);

		/// <summary>
		/// Every field goes back to off, and the defaults are written to storage.
		/// </summary>
		public Task<bool> ClearAll()
		{
			lock (LockObject)
			{
				// Passing null sends the sync down its null path, which builds an all-false
				// dictionary and overwrites whatever was stored.
				Dictionary<AdditionalFieldsSettingsType, bool> disk = null;
				TrySyncDiskDataWithCurrentData(ref disk);
				memory = disk;
			}
			return Task.FromResult(true);
		}

		public void StoreSettings()
		{
			// Writes memory as it is, with no reread or merge with storage.
			lock (LockObject)
				StorageService.PutObject(memory, StorageKey);
		}
	}

	/// <summary>
	/// Starts every known field off, and never changes them.
	/// </summary>
	public class SDKAdditionalFieldsSettingsNothingAllowedStorage : IAdditionalFieldsSettingsStorage
	{
		Dictionary<AdditionalFieldsSettingsType, bool> _nothingAllowedSettings = new Dictionary<AdditionalFieldsSettingsType, bool>();

		public SDKAdditionalFieldsSettingsNothingAllowedStorage()
		{
			_nothingAllowedSettings[AdditionalFieldsSettingsType.Amount] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.Comment] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.Model] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.PO] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.Serial] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.State] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.Tax] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.FollowUp] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.StreetNumber] = false;
			_nothingAllowedSettings[AdditionalFieldsSettingsType.ZipCode] = false;
		}

		public Task<bool> GetValue(AdditionalFieldsSettingsType type)
		{
			// A type absent from the dictionary reads as off rather than throwing.
			return Task.FromResult(_nothingAllowedSettings.TryGetValue(type, out bool value) && value);
		}

		public Task<bool> SaveValue(AdditionalFieldsSettingsType type, bool newValue)
		{
			// Every write is refused by returning false, and nothing is stored.
			return Task.FromResult(false);
		}

		public Dictionary<AdditionalFieldsSettingsType, bool> GetSettings() => new Dictionary<AdditionalFieldsSettingsType, bool>(_nothingAllowedSettings);

		public Task<bool> Upsert(AdditionalFieldsSettingsType type, bool newValue) => SaveValue(type, newValue);

		public Task<bool> ClearAll() => Task.FromResult(false);

		public void StoreSettings()
		{
		}
	}
}
