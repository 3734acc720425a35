/*
 * Concrete pairing view model whose start and cancel actions tell the bond service to start or
 * stop scanning for devices.
 */
using System;
using System.Runtime.CompilerServices;

using BelviLix.Common;

namespace BelviLix
{
    public class DefaultPairingViewModel4 : AbstractPairingViewModel4
    {
        /// <summary>
        /// Passes the service to the base, which keeps it in FirstDeviceFinder for the calls below.
        /// </summary>
        public DefaultPairingViewModel4(IFirstDeviceBondService bondService) : base(bondService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBluetoothDisabled()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBondStarted(IBluetoothScannedDevice deviceToBond)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBluetoothUnauthorized()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBluetoothScanStarted()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBluetoothPermissionsNotGranted()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnPairedDevice(IBluetoothScannedDevice pairedDevice)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FirstDeviceFinder_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void HandlePairingCancel()
        {
            // Because this is async void, the caller of cancel returns before scanning has
            // stopped, and an exception here never reaches that caller.
            await FirstDeviceFinder.HandleStopScanningForDevices();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async void StartSearchAndBond()
        {
            // Replaces the base StartSearch call entirely, so searching here means starting a scan
            // on the bond service; as with cancel, the caller does not wait for it.
            await FirstDeviceFinder.HandleStartScanningForDevices();
        }
    }
}
