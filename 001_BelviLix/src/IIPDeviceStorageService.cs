using BelviLix.Domain.Models.PaymentEngine;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IIPDeviceStorageService
    {
        /// <summary>
        /// Returns whether the device list was saved, so callers can report a failed save.
        /// </summary>
        Task<bool> UpsertAsync(List<PEDevice> devices);
        Task<List<PEDevice>> LoadALLAsync();
        /// <summary>
        /// Synchronous, so it reads the current selection without awaiting storage.
        /// </summary>
        PEDevice LoadSelectedDevice();

        /// <summary>
        /// One device saved, replaced or removed: a device is matched by its id, or by its name for
        /// removal; keepOldDevice keeps the stored device the saved one replaces.
        /// </summary>
        Task<bool> UpsertDevice(PEDevice device, bool keepOldDevice = false);
        Task<bool> UpdateIPDevice(PEDevice device);
        Task<bool> RemoveIPDevice(string name);
        Task<bool> DeviceExists(PEDevice device);
    }
}
