/*
 * Pairs the card reader in the deep-link fast flow. A device already marked Bonded in the URL
 * scheme model is bonded directly by its id; any other stage uses the base search-and-bond.
 * Permission, scan and paired-device callbacks are ignored while _pairingScreen is set, and denied
 * permissions, disabled Bluetooth and unauthorized access all end in HandlePairingCancel, which
 * signals a disconnect, alerts and closes this view model. Pairing error messages are shown as
 * alerts that close it once acknowledged.
 */
using BelviLix.Card.Models;
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Redpot.Models;
using BelviLix.Redpot.Services;
using System.Reactive.Linq;
using System.Linq;

namespace BelviLix
{
    public partial class DeepLinkFastPairingViewModel4 : AbstractPairingViewModel4
    {
        readonly IDeepLinkFastKickstarter Kickstarter;

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            Kickstarter.OnPairingErrorMessage -= Kickstarter_OnPairingErrorMessage;
        }

        /// <summary>
        /// The view model is closed only when the user confirms the alert, not when it is shown.
        /// </summary>
        void Kickstarter_OnPairingErrorMessage(string message)
        {
            Kickstarter.ShowAlertWithTitle($"{AppConsts.DeepLinkFast_OnPairingErrorMessage_Title}", message, OnOkay);
            void OnOkay()
            {
                KillItselfAsync();
            }
        }

        /// <summary>
        /// Bonded skips scanning and bonds straight to the stored device id.
        /// </summary>
        public override void StartSearchAndBond()
        {
            switch (Kickstarter.UrlSchemeModel.device.selectionStage)
            {
                case SelectionStage.Bonded:
                    BondAsync(Kickstarter.UrlSchemeModel.device.device_id);
                    break;
                default:
                    base.StartSearchAndBond();
                    break;
            }
        }

        /// <summary>
        /// The Disconnected signal is awaited before the alert and the close, so the reader is
        /// signalled before the view model goes away.
        /// </summary>
        protected override async void HandlePairingCancel()
        {
            await InitParams.CardReaderManager.SignalAsync(VP3300SDKReaderSignal.Disconnected);
            string name = null;
            Kickstarter.ShowAlertWithTitle($"{name} is now Disconnected", null);
            KillItselfAsync();
        }

        /// <summary>
        /// Search starts only when at least one permission result is Granted and the pairing screen
        /// is not active.
        /// </summary>
        protected override void FirstDeviceFinder_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
            if (_pairingScreen) return;

            if (!e.OriginalGrantResults.Contains(Xamarin.Essentials.PermissionStatus.Granted))
            {
                return;
            }
            StartSearch();
        }

        /// <summary>
        /// Outside the pairing screen, the first paired device found is taken as the chosen device.
        /// </summary>
        protected override void FirstDeviceFinder_OnPairedDevice(IBluetoothScannedDevice pairedDevice)
        {
            if (_pairingScreen) return;

            DeviceChosen(pairedDevice);
        }

        protected override void FirstDeviceFinder_OnBluetoothScanStarted()
        {
            TriggerBluetoothLoadingIndicator();
        }

        /// <summary>
        /// Returns early once disposed; otherwise disconnects any connected reader before alerting
        /// and running the cancel path.
        /// </summary>
        protected override void FirstDeviceFinder_OnBluetoothPermissionsNotGranted()
        {
            if (IsDisposed) return;
            InitParams.CardReaderManager.DisconnectIfConnected();
            Kickstarter.ShowAlertWithTitle($"Unable to connect", AavPreferencesService.DefaultBluetoothPermissionErrorMessage);
            HandlePairingCancel();
        }

        protected override void FirstDeviceFinder_OnBondStarted(IBluetoothScannedDevice deviceToBond)
        {
            base.FirstDeviceFinder_OnBondStarted(deviceToBond);
        }

        /// <summary>
        /// Disabled Bluetooth and unauthorized access end the same way as a cancelled pairing.
        /// </summary>
        protected override void FirstDeviceFinder_OnBluetoothDisabled()
        {
            HandlePairingCancel();
        }

        protected override void FirstDeviceFinder_OnBluetoothUnauthorized()
        {
            HandlePairingCancel();
        }
    }
}
