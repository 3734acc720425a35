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
        Task<bool> SaveDevices(List<PEDevice> devices);
        Task<List<PEDevice>> LoadDevices();
        /// <summary>
        /// Synchronous, so it reads the current selection without awaiting storage.
        /// </summary>
        PEDevice LoadSelectedDevice();
    }
}
