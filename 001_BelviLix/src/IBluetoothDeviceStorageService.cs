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

        /// <summary>
        /// The stored terminals (an empty list when none is stored); one is saved or removed by its identifier.
        /// </summary>
        Task<List<BluetoothSettingsDevice>> GetConnectedDevices();
        Task<bool> SaveConnectedDevice(BluetoothSettingsDevice device);
        Task<bool> DeleteConnectedDevice(BluetoothSettingsDevice device);
    }
}
