using System;
using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// The platform's Bluetooth bonding (pairing) with the first card reader found: whether
    /// Bluetooth is on, the reader found first (by name when one is given) and kept, bonding it,
    /// and the steps told as they happen (the fast link's kickstarter, the pairing view models).
    /// </summary>
    public interface IFirstDeviceBondService
    {
        event Action<IBluetoothScannedDevice> OnPairedDevice;
        event Action<IBluetoothScannedDevice> OnBondStarted;
        event Action OnBluetoothDisabled;
        event Action OnBluetoothScanStartedOrPending;

        /// <summary>Null while Bluetooth's state is not known.</summary>
        Task<bool?> BluetoothOn { get; }
        /// <summary>Null until the platform has answered the location permission request.</summary>
        bool? LocationPermissionsGranted { get; }
        IBluetoothScannedDevice BondedDevice { get; }

        /// <summary>The reader of this name found first (any reader when the name is null), or the one kept from before; null when none answers.</summary>
        Task<IBluetoothScannedDevice> FirstDeviceMaybeCached(string name);
        bool IsDeviceBonded(string name);
        Task ConnectToDeviceByName(string name);
        void LockFirstDeviceBonding();
        void UnlockFirstDeviceBonding();
        Task HandleStartScanningForDevices();
        Task HandleStopScanningForDevices();
    }
}
