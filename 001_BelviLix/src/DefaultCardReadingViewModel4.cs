/*
 * Card-reading view model that keeps the current device in a plain field and connects over
 * Bluetooth with a bounded retry loop. It closes the active popup once a connection succeeds.
 */
using System;
using System.Runtime.CompilerServices;

using Acr.UserDialogs;

using BelviLix.Common;
using BelviLix.Domain.Infrastructure;
using BelviLix.Mobile.Common;

using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace BelviLix
{
    public partial class DefaultCardReadingViewModel4 : AbstractCardReadingViewModel4
    {
        private IBluetoothScannedDevice _currentDevice;
        public override IBluetoothScannedDevice CurrentDevice
        {
            get => _currentDevice;
            set
            {
                _currentDevice = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BluetoothScanner_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async void TryHandleConnect(string maybeDeviceName)
        {
            if (await OnTryingToConnect())
            {
                int tried = 0;

                // The do-while makes at least one attempt even if the limit is zero; with a limit
                // of 3 and success on the second try, tried goes 1, 2 and the loop breaks.
                do
                {
                    tried++;

                    bool connected = BluetoothConnector.AttemptConnect();

                    // Runs after every attempt, whether it succeeded or not.
                    SubscribeToScanner(true);

                    if (connected)
                    {
                        CloseCurrentActivePopupViewModel();

                        break;
                    }
                }
                while (tried < BluetoothConnectAttemptLimit);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnManagedDisposeEnd()
        {
        }
    }
}
