/*
 * Turns SDK scan events into notifications: each new device is copied into a
 * BelvilixSDKCustomUIScannedDevice and posted at once, and scan completion posts one object
 * holding fresh copies of every device passed in.
 */
using BelviLix.Common;
using IxnoVo;
using Foundation;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IxnoVo
{
    internal class BluetoothScanCallback : ISDKBluetoothScanCallback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNewDevice(IBluetoothScannedDevice device)
        {
            BelvilixSDKCustomUIScannedDeviceHandler.SendNotification(
                new BelvilixSDKCustomUIScannedDevice(
                    device.DisplayName,
                    device.Name,
                    device.Identifier));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnScanCompleted(IEnumerable<IBluetoothScannedDevice> allDevices)
        {
            // ToArray runs the Select immediately, so the whole list is copied before posting; an
            // empty sequence gives an empty NSArray. These copies are new objects, not the ones
            // OnNewDevice sent earlier.
            BelvilixSDKCustomUIScanCompletedHandler.SendNotification(
                new BelvilixSDKCustomUIScanCompleted
                {
                    ScannedDevices = NSArray.FromObjects(
                        allDevices
                            .Select(device =>
                                new BelvilixSDKCustomUIScannedDevice(
                                    device.DisplayName,
                                    device.Name,
                                    device.Identifier))
                            .ToArray())
                });
        }
    }
}
