/*
 * Drives the card-reader popup for the deep-link fast flow on top of
 * AbstractCardReadingViewModel4. A connect request signals the reader manager to start searching,
 * notifies a disconnect helper, opens the reading popup with the configured devices and then runs
 * the shared connect logic. The helper is held in a Lazy that is rebuilt for each device assigned
 * and swapped for the no-op variant once the reader is disconnected, so later calls reach
 * whichever variant is current. A Bluetooth permission result either retries the connect or, when
 * nothing was granted, disconnects and opens the denial and pairing popups. Disposal detaches two
 * Kickstarter handlers.
 */
using BelviLix.Card.Models;
using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Redpot.Models;
using BelviLix.Redpot.Services;
using XamarinForms.AwesomeInput;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using BelviLix.Domain.Repositories;
using BelviLix.Domain.Models;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Essentials;
using BelviLix.Mobile.Common.Services;

namespace BelviLix
{
    public partial class DeepLinkFastCardReadingViewModel4 : AbstractCardReadingViewModel4
    {
        /// <summary>
        /// Source of the manual-payment and transaction-flow events whose handlers are detached
        /// when disposal ends.
        /// </summary>
        readonly IDeepLinkFastKickstarter Kickstarter;

        /// <summary>
        /// Replaced rather than mutated; callers always go through Value, so the factory of the
        /// latest assignment runs on first use.
        /// </summary>
        Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect> MaybeStopTransactionDisconnect;

        /// <summary>
        /// Only the setter is overridden; reads come from the base, and each assignment also
        /// rebuilds the disconnect helper for that device.
        /// </summary>
        public override IBluetoothScannedDevice CurrentDevice
        {
            set
            {
                base.CurrentDevice = value;
                // Built lazily so the helper is only created when a connect or disconnect first
                // asks for it; with no device it falls back to the no-op variant.
                MaybeStopTransactionDisconnect = new Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect>(() =>
                {
                    var c = value;
                    if (c == null)
                    {
                        return new MaybeVP3300SDKStopTransactionOnDisconnect_False();
                    }
                    return new MaybeVP3300SDKStopTransactionOnDisconnect(InitParams.CardReaderManager, c);
                });
            }
        }

        /// <summary>
        /// The base transition runs first; entering True_Disconnected then resets the helper to the
        /// no-op variant until a device is assigned again.
        /// </summary>
        public override void SetState(CardReaderState4 newState)
        {
            base.SetState(newState);
            switch (newState)
            {
                case CardReaderState4.True_Disconnected:
                    MaybeStopTransactionDisconnect = new Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect>(() => new MaybeVP3300SDKStopTransactionOnDisconnect_False());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Detaching here keeps Kickstarter events from opening popups through an instance that has
        /// already been disposed.
        /// </summary>
        protected override void OnManagedDisposeEnd()
        {
            base.OnManagedDisposeEnd();
            Kickstarter.OnManualToCardReader -= OpenThisPopupFromManualPaymentAsync;
            Kickstarter.OnTransactionFlowToCardReader -= OpenThisPopupFromNewTransactionFlow;
        }

        /// <summary>
        /// The lambda runs as an async delegate, so this method returns at the first await while
        /// search, popup and base connect finish afterwards in that order.
        /// </summary>
        protected override void TryHandleConnect(string maybeDeviceName)
        {
            RunOnCorrectThread(async () =>
            {
                await InitParams.CardReaderManager.SignalAsync(VP3300SDKReaderSignal.StartSearchForDevice);
                MaybeStopTransactionDisconnect.Value.FromTryHandleConnect();
                // A null device map gives null here, not an empty list; a map with two entries
                // gives two pairs.
                var pairs = _card_reader_configuration.BluetoothSelectedDevices?.Select(pair => new BluetoothDeviceCardReaderPair(pair.Key, pair.Value)).ToList();
                // Ensures the popup always receives a list, empty when no devices are configured.
                var pairsList = pairs == null ? new List<BluetoothDeviceCardReaderPair>() : pairs;
                PopupService.OpenNewPopup(new PopupCardReading4(ID, pairsList, CurrentState,
                    ListPopupInterface, ClosePopupInterface, maybeDeviceName: maybeDeviceName));
                Base_TryHandleConnect(maybeDeviceName);
            });
        }

        /// <summary>
        /// Waits three seconds, then for the device page to close, and checks the state after each
        /// wait because the reader may disconnect meanwhile; the top popup is removed only if it is
        /// still ready to read a card.
        /// </summary>
        protected override async void OnConnectedTryAutoClose()
        {
            await Task.Delay(3000);
            if (CurrentState != CardReaderState4.True_Paired_Ready_To_Read_Card) return;
            try
            {
                // A cancelled wait is swallowed so the state check below still decides whether to
                // close.
                await PopupService.WaitDevicePageDisappearAsync();
            }
            catch (TaskCanceledException id)
            {
            }
            if (CurrentState != CardReaderState4.True_Paired_Ready_To_Read_Card) return;
            PopupService.RemoveTopPopup();
        }

        /// <summary>
        /// The Disconnected signal is awaited before the helper is reset to the no-op variant, so
        /// stop-on-disconnect behaviour is gone only after the signal completes.
        /// </summary>
        protected override async void SDKDisconnectAndClosePopup()
        {
            await InitParams.CardReaderManager.SignalAsync(VP3300SDKReaderSignal.Disconnected);
            SDKDisconnectAndClosePopup_TransactionStopped();
            MaybeStopTransactionDisconnect = new Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect>(() => new MaybeVP3300SDKStopTransactionOnDisconnect_False());
        }

        void SDKDisconnectAndClosePopup_TransactionStopped()
        {
        }

        /// <summary>
        /// Raised by the teardown below before the top popup is removed.
        /// </summary>
        public event Action OnPopupInitiatedDisconnect_OnDisconnected;
        /// <summary>
        /// Re-enables the manager's disconnect logic and disposes the manager before notifying
        /// subscribers and closing the popup; the handler is read into a local first so it is not
        /// cleared between the null check and the call.
        /// </summary>
        void Base_SDKDisconnectAndClosePopup()
        {
            InitParams.CardReaderManager.DisabledDisconnectLogic = false;
            InitParams.CardReaderManager.DisposeManager();
            var act = OnPopupInitiatedDisconnect_OnDisconnected;
            if (act != null)
            {
                act.Invoke();
                act = null;
            }
            PopupService.RemoveTopPopup();
        }
        /// <summary>
        /// The helper is told about the disconnect before the manager is disposed in the shared
        /// teardown.
        /// </summary>
        void SDKDisconnectAndClosePopup_OnDisconnected()
        {
            MaybeStopTransactionDisconnect.Value.WhenSDKDisconnected();
            Base_SDKDisconnectAndClosePopup();
        }

        protected override void BluetoothScanner_OnBluetoothPermissionsGrantResult(OnRequestPermissionArg e)
        {
            // Any granted entry counts as success; only a result with no Granted status takes the
            // denial path.
            if (!e.OriginalGrantResults.Contains(PermissionStatus.Granted))
            {
                //Most of the time in deeplink mode, this event will not fire, because we will not be scanning
                //because we will be bonded already
                //in this scenario that user denied the permission, we can still connect, but the search/bond cannot work
                EnsureCardReaderIsDisconnected();
                // Opened before the pairing request, so both popups are stacked in this order.
                PopupService.OpenNewPopup(new PopupCardReaderPermissionRequestDenied4(ID, ListPopupInterface,
                    ClosePopupInterface, Kickstarter.ShowAlertWithTitle));
                PopupService.OpenNewPopup(new PairingRequest4(ID, (bondresp) =>
                {
                    // The pairing callback opens a fresh reading popup with no configured devices,
                    // passing the bond result instead.
                    PopupService.OpenNewPopup(new PopupCardReading4(ID, new List<BluetoothDeviceCardReaderPair>(), CurrentState,
                        ListPopupInterface, ClosePopupInterface, withPairingProcessResult: bondresp));
                }, AavPreferencesService.PublicKey, headerMessage: "Please select a nearby device below"));
                // The reader was just disconnected, so the state says so, not ready to read a card.
                SetState(CardReaderState4.True_Disconnected);
            }
            else
            {
                // Permission granted: retry the connect with the name chosen for the manager's
                // current device.
                TryHandleConnect(PairedDeviceNameProvider.ProvideDeviceToConnectName(CardReaderManager.CurrentDevice));
            }
        }

        /// <summary>
        /// Runs the work on the calling thread with no dispatch.
        /// </summary>
        void RunOnCorrectThread(Action work)
        {
            work();
        }
    }
}
