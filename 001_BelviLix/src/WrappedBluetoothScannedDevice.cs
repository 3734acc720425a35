/*
 * Implements IBluetoothScannedDevice around another device held read-only; DisplayName can be
 * changed, while Name and Identifier are read-only.
 */
using BelviLix.Common;

namespace BelviLix
{
    public class WrappedBluetoothScannedDevice : IBluetoothScannedDevice
    {
        private readonly IBluetoothScannedDevice device;
        public WrappedBluetoothScannedDevice(IBluetoothScannedDevice device)
        {
        }
        public string DisplayName { get; set; }
        public string Name { get; }
        public string Identifier { get; }
    }
}
