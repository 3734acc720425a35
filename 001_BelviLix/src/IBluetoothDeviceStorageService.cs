using System.Threading.Tasks;
using System.Collections.Generic;
using BelviLix.Common;

namespace BelviLix
{
    public interface IBluetoothDeviceStorageService
    {
        /// <summary>
        /// The bool result reports whether saving succeeded, so callers can react to a failed
        /// write.
        /// </summary>
        Task<bool> SaveDevices(List<BluetoothSettingsDevice> devices);

        Task<List<BluetoothSettingsDevice>> LoadDevices();
    }
}
