using System;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// What the reader popup (AbstractCardReadingViewModel4) asks of its pairing view model: the
    /// reader paired before, a scan that pairs the first reader found, and that reader once paired.
    /// </summary>
    public abstract partial class AbstractPairingViewModel4
    {
        public event Action<IBluetoothScannedDevice> OnDeviceConnectedAction;

        /// <summary>The name of the reader bonded before, to connect with; null when none is.</summary>
        public string PrevSavedDeviceConnectWith() => FirstDeviceFinder.BondedDevice?.Name;

        /// <summary>Finds the first reader, bonds it and hands it on; nothing when none answers.</summary>
        public async void StartScanning()
        {
            var device = await FirstDeviceFinder.FirstDeviceMaybeCached(null);
            if (device == null)
                return;
            await FirstDeviceFinder.ConnectToDeviceByName(device.Name);
            OnDeviceConnectedAction?.Invoke(device);
        }
    }
}
