/*
 * Starts a Bluetooth card-reader connection. A permission result feeds back into the connect
 * attempt. The attempt makes sure permissions are held, then either connects straight to a stored
 * device or falls back to a scan. The stored device is write-only from outside and only the
 * connect logic reads it.
 */
using BelviLix.Common;
using BelviLix.Domain.Helpers;
using BelviLix.Mobile.Common;
using Microsoft.Maui.ApplicationModel;
using System;

namespace BelviLix
{
    public abstract class DefaultAbstractCardReadingViewModel4
        : AbstractCardReadingViewModel4
    {
        private IBluetoothScannedDevice _currentDevice;
        public override IBluetoothScannedDevice CurrentDevice { set => _currentDevice = value; }

        protected override void BluetoothScanner_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
            base.BluetoothScanner_OnBluetoothPermissionsGrantResult(e);
            if (e != null)
            {
                // A failed grant passes null as the device name. A successful one passes Context1
                // as a string, or an empty string when Context1 is null.
                TryHandleConnect(!e.IsSuccessful ? null : e.Context1 != null ? "" + e.Context1 : "");
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it or catch its exceptions.
        /// </summary>
        protected override async void TryHandleConnect(string maybeDeviceName)
        {
            if (!BluetoothScanner.IsAllRequiredPermissionGranted)
            {
                var opRes = await BluetoothScanner.TryRequestPermissionAsync(this);
                if (!opRes)
                {
                    return;
                }
            }
            else if(_currentDevice != null)
            {
                // This runs only when permissions were already granted. Right after a successful
                // permission request, the code scans instead, even if a device is stored.
                BluetoothScanner.ConnectByDeviceInMemoryId(_currentDevice.OSDeviceId);
                return;
            }

            BluetoothScanner.TryScan(maybeDeviceName);
        }

        protected override void OnManagedDisposeEnd()
        {
            base.OnManagedDisposeEnd();
        }
    }
}
