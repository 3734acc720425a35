using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// What the pairing view models call on their base (DeepLinkFastPairingViewModel4): start the
    /// search, hand on the device found, bond one by name, close the pairing, and the reader they
    /// signal.
    /// </summary>
    public abstract partial class AbstractPairingViewModel4
    {
        /// <summary>True while the platform's pairing screen shows.</summary>
        protected bool _pairingScreen;

        protected VP3300InitParams InitParams { get; } = new VP3300InitParams();

        protected async void StartSearch() => await FirstDeviceFinder.HandleStartScanningForDevices();

        protected void DeviceChosen(IBluetoothScannedDevice device)
        {
            _devicePairedDelegate?.Invoke(device);
        }


        protected Task BondAsync(string deviceName) => FirstDeviceFinder.ConnectToDeviceByName(deviceName);

        protected void TriggerBluetoothLoadingIndicator() => Busy = true;

        protected async void KillItselfAsync()
        {
            Busy = false;
            if (_maybeClosePopupDelegate != null)
                await _maybeClosePopupDelegate();
        }
    }
}
