/*
 * Connects a native card-reader library to the app's ICardReaderService by subclassing the
 * library's device callback class. InitService_2 registers this instance as the controller's
 * delegate. The overridden BRAMETO callbacks then turn connection, plug, config-load, transaction,
 * MSR and EMV results into the app's events. Handlers live in static fields, each set by an Add
 * method that replaces the previous handler, so every instance shares one set of handlers and one
 * connection flag. A CoreBluetooth central manager on the main queue tracks the power state, and
 * discovery is refused while Bluetooth is off. InitService_2 must run before DiscoverAndConnect or
 * RequestBluetoothEnable, because IsBluetoothEnabled reads the manager that InitService_2 creates.
 */
extern alias app;
using System;
using System.Linq;
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using CoreBluetooth;
using CoreFoundation;
using Foundation;
using Newtonsoft.Json;
using NativeLibrary;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    using BluetoothEnabledHandler = app::BelviLix.BluetoothEnabledHandler;
    using ConnectedHandler = app::BelviLix.ConnectedHandler;
    using ConnectingHandler = app::BelviLix.ConnectingHandler;
    using CustomEventHandler = app::BelviLix.CustomEventHandler;
    using DisconnectedHandler = app::BelviLix.DisconnectedHandler;
    using EmvCardReadHandler = app::BelviLix.EmvCardReadHandler;
    using ErrorEventHandler = app::BelviLix.ErrorEventHandler;
    using FirmwareUpdateHandler = app::BelviLix.FirmwareUpdateHandler;
    using MsrCardReadHandler = app::BelviLix.MsrCardReadHandler;
    using RequestPermissionHandler = app::BelviLix.RequestPermissionHandler;
    using SwipeOrInsertCardHandler = app::BelviLix.SwipeOrInsertCardHandler;
    using DisconnectedEventArgs = app::BelviLix.DisconnectedEventArgs;
    using FirmwareUpdateEventArgs = app::BelviLix.FirmwareUpdateEventArgs;
    using OnErrorArgs = app::BelviLix.OnErrorArgs;
    public class IdTechCardReaderService : TBDIDTDeviceCallback, ICardReaderService, IDisposable
    {
        private ILogger Logger {
            get;set;
        }
        public IdTechCardReaderService()
        {
            // Resolved once at construction. Every LogMessage call, including those from the
            // library callbacks, goes through this instance.
            Logger = DIContainer.Instance.Resolve<ILogger>();
        }
        #region events
        /// <summary>
        /// These events are static, so a handler set through any instance is seen by all of them.
        /// Every handler is invoked with a null sender.
        /// </summary>
        private static event SwipeOrInsertCardHandler _SwipeOrEnterCardEvent;
        private static event MsrCardReadHandler _MsrCardReadEvent;
        private static event EmvCardReadHandler _EmvCardReadEvent;
        private static event ErrorUnknonwnHandler _ErrorUnknownEvent;
        private static event ErrorTimeoutHandler _ErrorTimeoutEvent;
        private static event ErrorBadStateHandler _ErrorBadStateEvent;
        private static event ConnectedHandler _ConnectedEvent;
        private static event ConnectingHandler _ConnectingEvent;
        private static event CustomEventHandler _CustomEventHandler;
        private static event ConnectedHandler _PairedDeviceInformationHandler;
        private static event FirmwareUpdateHandler _FirmwareUpdateEvent;
        private static event DisconnectedHandler _DisconnectedEvent;
        private static event ErrorEventHandler _ErrorEventHandler;
        private static event ErrorDeviceConnectionHandler _ErrorDevicePairing;
        private static event BluetoothEnabledHandler _BlueEnabledEvent;
        private static event RequestPermissionHandler _RequestPermissionEvent;
        #endregion

        /// <summary>
        /// _DeviceType records the transport chosen last. _IsConnected mirrors the latest
        /// connection callback and is what IsReaderConnected returns.
        /// </summary>
        private static BRAMETODeviceTypes _DeviceType;
        private static bool _IsConnected;
        private static CBCentralManagerState _currentBluetoothState;

        /// <summary>
        /// If the shared controller already has settings, only its delegate is switched to this
        /// instance, so the existing timeouts are kept. Otherwise new settings are made with
        /// timeouts of 20 and 30 and auto-connect off. Setup must receive settings whose Delegate
        /// is this instance, or the overridden callbacks below are never reached.
        /// </summary>
        public void InitService_2()
        {
            _DeviceType = BRAMETODeviceTypes.Bluetooth;
            _IsConnected = false;
            var settings = TBDIDTDeviceController.ShareController.Settings;
            if (settings is null)
            {
                settings = new BRAMETOSettings
                {
                    Delegate = this,
                    Timeout = 20,
                    TransTimeout = 30,
                    AutoConnect = false
                };
            }
            else
            {
                settings.Delegate = this;
            }
            TBDIDTDeviceController.ShareController.Setup(settings);
            LogMessage("IDT -> BRAMETO Framework version: " + TBDIDTDeviceController.ShareController.FrameworkVersion);
            InitBluetoothManager();
        }

        #region Bluetooth State

        /// <summary>
        /// Called by CoreBluetooth whenever the power state changes. It stores the state through
        /// the static property, which raises the pairing error when Bluetooth turns off.
        /// </summary>
        public class CustomCBCentralDelegate : CBCentralManagerDelegate
        {
            public override void UpdatedState(CBCentralManager central)
            {
                CurrentBluetoothState = (CBCentralManagerState)central.State;
            }
        }

        private CBCentralManagerDelegate MyCBCentralManagerDelegate { get; set; }
        private CBCentralManager BluetoothManager { get; set; }

        /// <summary>
        /// Only the transition to PoweredOff raises an event, a BluetoothDisabled pairing error.
        /// Every other state is just stored.
        /// </summary>
        private static CBCentralManagerState CurrentBluetoothState
        {
            get => _currentBluetoothState;
            set
            {
                _currentBluetoothState = value;
                if (_currentBluetoothState == CBCentralManagerState.PoweredOff)
                {
                    _ErrorDevicePairing?.Invoke(null, new ErrorDeviceConnectionArgs(ErrorDeviceConnectionType.BluetoothDisabled));
                }
            }
        }

        /// <summary>
        /// Reads the manager's live state rather than the cached field. It needs BluetoothManager
        /// to exist, so it must not run before InitBluetoothManager or after Dispose.
        /// </summary>
        private bool IsBluetoothEnabled => (CBCentralManagerState)BluetoothManager.State == CBCentralManagerState.PoweredOn;

        /// <summary>
        /// The manager is created only once. ShowPowerAlert asks iOS to show its own prompt when
        /// Bluetooth is off. Using the main queue means UpdatedState runs on the UI thread.
        /// </summary>
        private void InitBluetoothManager()
        {
            if (BluetoothManager is null)
            {
                CBCentralInitOptions options = new CBCentralInitOptions() { ShowPowerAlert = true };
                var queue = DispatchQueue.MainQueue;
                MyCBCentralManagerDelegate = new CustomCBCentralDelegate();
                BluetoothManager = new CBCentralManager(MyCBCentralManagerDelegate, queue, options);
            }
        }

        /// <summary>
        /// Releases only the Bluetooth manager and its delegate. The reader connection and the
        /// static handlers are left as they are; Disconnect and CleanEventSubscriptions deal with
        /// those.
        /// </summary>
        public void Dispose()
        {
            if (BluetoothManager != null)
            {
                if (BluetoothManager.Delegate != null)
                    BluetoothManager.Delegate.Dispose();
                BluetoothManager.Delegate = null;
                MyCBCentralManagerDelegate = null;
                BluetoothManager = null;
            }
        }

        #endregion

        public void StopDiscovering()
        {
            try
            {
                // Any exception thrown by the library here is swallowed, so this can be called
                // whether or not a discovery is running.
                TBDIDTDeviceController.ShareController.StopDiscovering();
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Each preparatory step has its own try block, so a failure is logged and the next step
        /// still runs. The final stop and disconnect run on a new thread, so true means only that
        /// the work was started. The actual disconnect arrives later as a DISCONNECTED callback in
        /// BRAMETODevice_didConnectionResponse.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                #region Disconnect BLE connections
                string debug = "Disconnect - BRAMETOBleMgr";
                try
                {
                    var share = BRAMETOBleMgr.SharedController;
                    if (share.Delegate != null)
                    {
                        // The BLE manager's current connection is stopped and disconnected
                        // directly, but only when its delegate is a BRAMETOBluetoothConnection.
                        // Any other delegate type is skipped.
                        var connection = share.Delegate as BRAMETOBluetoothConnection;
                        if (connection != null)
                        {
                            var controller = (BRAMETOBaseConnection)connection;
                            controller.StopDiscovering();
                            controller.Disconnect();
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.LogMessage($"{debug} - error:  {ex.Message}");
                }
                #endregion

                #region Get the settings and check for plugged device
                debug = "Disconnect - BRAMETOShare";
                try
                {
                    var share = BRAMETOShare.ShareController;
                    var settings = share.Settings;
                    var isPlugged = share.IsPlugged;
                }
                catch (Exception ex)
                {
                    LogMessage($"{debug} - error:  {ex.Message}");
                }
                #endregion

                // This runs off the caller's thread, so the method returns before either call
                // finishes. Exceptions thrown inside this thread are not caught by the surrounding
                // try.
                new System.Threading.Thread(() => {
                    BRAMETOBleMgr.SharedController.StopDiscovering();
                    TBDIDTDeviceController.ShareController.Disconnect();
                }).Start();

                return true;
            }
            catch (Exception ex)
            {
                LogMessage("Disconnect method - error: " + (ex?.Message ?? "'unknown'"));
            }
            return false;
        }

        private void LogMessage(string message)
        {
            Logger.LogMessage(message);
        }

        public void TearDown()
        {

        }

        /// <summary>
        /// When Bluetooth is off, this starts the same prefix-filtered discovery that
        /// DiscoverAndConnect uses instead of raising the BluetoothDisabled error. The log text
        /// gives the purpose: making the system alert appear.
        /// </summary>
        public void RequestBluetoothEnable()
        {
            if (IsBluetoothEnabled)
            {
                LogMessage("RequestBluetoothEnable - Bluetooth is already enabled");
                return;
            }

            LogMessage("RequestBluetoothEnable - Bluetooth is disabled, starting discovery to show the alert");
            StartBRAMETODiscoverAndConnect();
        }

        private void StartBRAMETODiscoverAndConnect()
        {
            // The library discovers and connects only to devices whose names begin with this fixed
            // prefix.
            var param = new BRAMETOBluetoothConnectionParams
            {
                Prefix = "IDTECH-VP3300-"
            };
            TBDIDTDeviceController.ShareController.DiscoverAndConnect(param);
        }

        /// <summary>
        /// Any running discovery is stopped first. For Bluetooth, the method returns false and
        /// raises BluetoothDisabled when the radio is off. Audiojack always returns true. Any other
        /// type throws NotSupportedException. A true result means discovery started, not that a
        /// reader is connected; the connection is reported through
        /// BRAMETODevice_didConnectionResponse.
        /// </summary>
        public bool DiscoverAndConnect(ReaderConnectionType type)
        {
            TBDIDTDeviceController.ShareController.StopDiscovering();

            if (type == ReaderConnectionType.Bluetooth)
            {
                if (IsBluetoothEnabled)
                {
                    LogMessage("Bluetooth is enabled, discovering BLE!");
                    _DeviceType = BRAMETODeviceTypes.Bluetooth;

                    StartBRAMETODiscoverAndConnect();
                    return true;
                }
                _ErrorDevicePairing?.Invoke(null, new ErrorDeviceConnectionArgs(ErrorDeviceConnectionType.BluetoothDisabled));
                return false;
            }

            if (type == ReaderConnectionType.Audiojack)
            {
                LogMessage("Discovering AUDIO JACK");
                _DeviceType = BRAMETODeviceTypes.Audio;
                BRAMETOBaseConnectionParams param = new BRAMETOAudioConnectionParams();
                TBDIDTDeviceController.ShareController.DiscoverAndConnect(param);
                return true;
            }

            throw new NotSupportedException($"{nameof(DiscoverAndConnect)} - {type}");
        }

        public void AddEmvCardReadEvent(EmvCardReadHandler handler)
        {
            // Each Add method assigns rather than combines, so only the latest handler is kept,
            // and passing null removes it.
            _EmvCardReadEvent = handler;
        }

        public void AddDisconnectedEvent(DisconnectedHandler handler)
        {
            _DisconnectedEvent = handler;
        }

        public void AddErrorBadStateEvent(ErrorBadStateHandler handler)
        {
            _ErrorBadStateEvent = handler;
        }

        public void AddErrorUnknownEvent(ErrorUnknonwnHandler handler)
        {
            _ErrorUnknownEvent = handler;
        }

        public void AddErrorTimeoutEvent(ErrorTimeoutHandler handler)
        {
            _ErrorTimeoutEvent = handler;
        }

        public void AddMsrCardReadEvent(MsrCardReadHandler handler)
        {
            _MsrCardReadEvent = handler;
        }

        public void AddSwipeOrEnterCardEvent(SwipeOrInsertCardHandler handler)
        {
            _SwipeOrEnterCardEvent = handler;
        }

        public void AddConnectedEvent(ConnectedHandler handler)
        {
            _ConnectedEvent = handler;
        }

        public void AddConnectingEvent(ConnectingHandler handler)
        {
            _ConnectingEvent = handler;
        }

        public void AddCustomEventHandler(CustomEventHandler handler)
        {
            _CustomEventHandler = handler;
        }

        public void CancelPendingTransactions()
        {
            try
            {
                // Errors are ignored so that StartTransaction can call this unconditionally before
                // beginning a new transaction.
                TBDIDTDeviceController.ShareController.StopTransaction();
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Clears fourteen of the sixteen handler fields. _ConnectingEvent and
        /// _PairedDeviceInformationHandler keep their values.
        /// </summary>
        public void CleanEventSubscriptions()
        {
            _SwipeOrEnterCardEvent = null;
            _EmvCardReadEvent = null;
            _MsrCardReadEvent = null;
            _CustomEventHandler = null;
            _ErrorBadStateEvent = null;
            _ErrorUnknownEvent = null;
            _ErrorTimeoutEvent = null;
            _ConnectedEvent = null;
            _DisconnectedEvent = null;
            _FirmwareUpdateEvent = null;
            _RequestPermissionEvent = null;
            _BlueEnabledEvent = null;
            _ErrorDevicePairing = null;
            _ErrorEventHandler = null;
        }

        public bool IsReaderConnected()
        {
            return _IsConnected;
        }

        /// <summary>
        /// The app type goes through ToSDKType and then ToLibType, which throws
        /// NotImplementedException for an unmapped type, after the previous transaction has already
        /// been stopped. The tag list is a fixed hex string passed to the library unchanged. The
        /// outcome arrives asynchronously in didTransactionStart and then in the card-read
        /// callbacks.
        /// </summary>
        public void StartTransaction(TransactionProcessType type, double amountNumeric)
        {
            CancelPendingTransactions();
            var param = new BRAMETOStartTransactionParams();
            param.TransType = type.ToSDKType().ToLibType();
            param.Amount = amountNumeric;
            param.Fallback = true;
            param.TagsInHex = "829a5f2a5f249f099f1a9f1e9f339f349f359f399f419f029f039f379b9f279f369f34505f349f1e5f24849f10dfee129a";
            TBDIDTDeviceController.ShareController.StartTransaction(param);
        }

        public override void BRAMETODevice_didConnectionResponse(BRAMETOConnectionState state)
        {
            LogMessage($"IDT -> didConnectionResponse {state}");
            // States are matched by their upper-cased enum member names, so the match ignores
            // case. Every state except CONNECTED clears _IsConnected, including states not listed
            // here, which fall to default and raise no event.
            switch (state.ToString().ToUpper())
            {
                case "CONNECTING":
                    _IsConnected = false;
                    _ConnectingEvent?.Invoke(null, null);
                    break;
                case "CONNECTED":
                    _IsConnected = true;
                    RaiseAllConnectedEvents();
                    break;
                case "DISCONNECTED":
                    _IsConnected = false;
                    LogMessage("IDT -> raising _DisconnectedEvent");
                    var disconnectedEventArgs = new DisconnectedEventArgs();
                    _DisconnectedEvent?.Invoke(null, disconnectedEventArgs);
                    break;
                case "CONNECTIONFAILED":
                    _IsConnected = false;
                    LogMessage("IDT -> raising _ErrorUnknownEvent");
                    var ueventargs = new ErrorUnknownEventArgs("Connection failed");
                    _ErrorUnknownEvent?.Invoke(null, ueventargs);
                    break;
                default:
                    _IsConnected = false;
                    break;
            }
        }

        public override void BRAMETODevice_didExecuteCommandAsyncResponse(BRAMETOBaseCommand command)
        {
            LogMessage($"IDT -> BRAMETODevice_didExecuteCommandAsyncResponse {command}");
        }

        public override void BRAMETODevice_didInformationResponse(BRAMETODeviceInformation info)
        {
            //Left blank on purpose, by design!
        }

        /// <summary>
        /// A successful connection raises only _ConnectedEvent.
        /// </summary>
        private void RaiseAllConnectedEvents()
        {
            LogMessage("IDT -> invoking 'connected' handler");
            _ConnectedEvent?.Invoke(null, null);
        }

        /// <summary>
        /// A plug change in either direction, inserted or removed, triggers a disconnect and a stop
        /// of discovery on a background thread. No app event is raised here.
        /// </summary>
        public override void BRAMETODevice_didPlugStatusChange(bool deviceInserted)
        {
            string plugged = deviceInserted ? "device inserted" : "device NOT inserted";
            LogMessage($"IDT -> BRAMETODevice_didPlugStatusChange - {plugged}");
            new System.Threading.Thread(() => {
                TBDIDTDeviceController.ShareController.Disconnect();
                TBDIDTDeviceController.ShareController.StopDiscovering();
            }).Start();
        }

        /// <summary>
        /// Config-load completion is reported through the firmware-update handler. Succeeded
        /// depends only on errorCode being None; the result argument is logged but not checked.
        /// </summary>
        public override void BRAMETODevice_didConfigLoaded(BRAMETOResult result, BRAMETOErrorCodes errorCode, string errorMsg)
        {
            LogMessage($"IDT -> BRAMETODevice_didConfigLoaded Result={result} ErrorCode={errorCode} ErrorMsg={errorMsg}");

            var feventargs = new FirmwareUpdateEventArgs();
            feventargs.Succeeded = errorCode == BRAMETOErrorCodes.None;
            feventargs.ErrorMessage = errorMsg;
            LogMessage("IDT -> raising _FirmwareUpdateEvent");
            _FirmwareUpdateEvent?.Invoke(null, feventargs);
        }

        public override void BRAMETOTransaction_didEmvCardRead(BRAMETOEmvData data)
        {
            LogMessage("IDT -> BRAMETOTransaction_didEmvCardRead");
            FireEmvCardReadEvent(data);
        }

        public override void BRAMETOTransaction_didMsrCardRead(BRAMETOMsrData data)
        {
            LogMessage("IDT -> BRAMETOTransaction_didMsrCardRead");

            FireMsrCardReadEvent(data);
        }

        /// <summary>
        /// Success prompts the app to ask for a swipe or insert. Error is raised as
        /// TransactionStartError carrying the library's message. Any other result is only logged.
        /// </summary>
        public override void BRAMETOTransaction_didTransactionStart(BRAMETOResult result, int errorCode, string errorMsg)
        {
            LogMessage($"IDT -> BRAMETOTransaction_didTransactionStart Result={result} ErrorCode={errorCode} ErrorMsg={errorMsg}");
            switch(result)
            {
                case BRAMETOResult.Success:
                    FireSwipeOrEnterCardEvent();
                    break;
                case BRAMETOResult.Error:
                    _ErrorEventHandler?.Invoke(null, new OnErrorArgs(CardReaderError.TransactionStartError, errorMsg));
                    break;
            }
        }

        private static void FireMsrCardReadEvent(BRAMETOMsrData msrData)
        {
            var eventargs = ExtractMsrData(msrData);
            _MsrCardReadEvent?.Invoke(null, eventargs);
        }

        /// <summary>
        /// The first track that is not null is used. Because ?? skips only null, an empty Track1 is
        /// still chosen over a filled Track2 and yields the empty result below. ICCPresent is
        /// copied in every case.
        /// </summary>
        private static MsrCardReaderEventArgs ExtractMsrData(BRAMETOMsrData msrData)
        {
            var track = msrData.Track1 ?? msrData.Track2 ?? msrData.Track3;
            if (!string.IsNullOrWhiteSpace(track) && track.Length >= 2)
            {
                // A track containing "**" is treated as masked, and the whole MSR record is
                // assembled into an encrypted payload. Otherwise the raw track text is passed on
                // as it is.
                if (track.Contains("**"))
                {
                    return new MsrCardReaderEventArgs
                    {
                        ICCPresent = msrData.IccPresent,
                        xMagstripeArgument = VP3300EncryptedPayloadAssembler.Assemble(new ParsedMsrData(msrData))
                    };
                }
                else
                {
                    return new MsrCardReaderEventArgs
                    {
                        ICCPresent = msrData.IccPresent,
                        xMagstripeArgument = track
                    };
                }
            }
            else
            {
                // A blank track, or one shorter than two characters, gives an empty magstripe
                // string rather than null.
                return new MsrCardReaderEventArgs
                {
                    ICCPresent = msrData.IccPresent,
                    xMagstripeArgument = string.Empty
                };
            }
        }

        private static void FireSwipeOrEnterCardEvent() => _SwipeOrEnterCardEvent?.Invoke(null, null);

        /// <summary>
        /// A null payload only logs and returns, and no event is raised. Every other path raises
        /// exactly one of the MSR, EMV, timeout or error events, except when a handler is unset.
        /// </summary>
        private void FireEmvCardReadEvent(BRAMETOEmvData emvData)
        {
            var evargs = new EmvCardReaderEventArgs();
            if (emvData == null)
            {
                LogMessage("IDT -> BRAMETOEmvData was null. Cannot fire event.");
                return;
            }

            var cardType = (emvData.CardType == BRAMETOCardType.BDCardType_CONTACT) ? "Contact" : "Contactless";
            var errorCode = emvData.ErrorCode;
            var encMode = (int)emvData.EncryptionMode;
            var resultCode = emvData.ResultCode;

            evargs.ErrorCode = errorCode;
            evargs.CardType = cardType;
            evargs.EncryptionMode = encMode;

            LogMessage("EMV RESULT:");
            LogMessage($"ResultCode: {resultCode}");
            LogMessage($"ErrorCode: {errorCode}");
            LogMessage($"EncryptionMode: {encMode}");
            LogMessage("CardType: " + cardType);

            // This exact pairing of error and result codes is reported as an incomplete chip read.
            // The method returns early, so the result-code switch below is skipped.
            if (errorCode == 60938 && resultCode == BRAMETOEmvResultCodesV2.ODCVResponseNotSent)
            {
                _ErrorEventHandler?.Invoke(null, new OnErrorArgs(CardReaderError.ErrorReaderTransactionError, "Incomplete chip card reading. Please ensure the chip is not damaged."));
                return;
            }

            switch (resultCode)
            {
                case BRAMETOEmvResultCodesV2.StartTranResultMsr:
                    {
                        // A transaction whose card ends up swiped is delivered through the MSR
                        // event, not the EMV event. ExtractMsrData dereferences CardData, so it
                        // must be present for this result code.
                        var cardData = emvData?.CardData;
                        var data = ExtractMsrData(cardData);
                        _MsrCardReadEvent?.Invoke(null, data);
                        evargs.Result = "MSR_SUCCESS";
                    }
                    break;
                case BRAMETOEmvResultCodesV2.DecodeSuccess:
                // UnableToReachHost is handled the same way as DecodeSuccess. The tags are
                // collected and the EMV event is raised, with the advise and reversal flags left
                // for the handler to act on.
                case BRAMETOEmvResultCodesV2.UnableToReachHost:
                {
                    evargs.HasAdvise = emvData.HasAdvise;
                    evargs.HasReversal = emvData.HasReversal;
                    evargs.Result = "START_TRANS_SUCCESS";
                    if (emvData.UnencryptedTags != null)
                    {
                        foreach (var item in emvData.UnencryptedTags)
                        {
                            // Unencrypted tags are logged by key only, while encrypted and masked
                            // tags are logged with their values. Each tag's key text becomes the
                            // dictionary key, and its value becomes a hex string from ParseItem.
                            LogMessage($"Unencrypted tags -> Key={item.Key}");
                            evargs.UnencryptedTags.Add($"{item.Key}", ParseItem(item.Value));
                        }
                    }
                    if (emvData.EncryptedTags != null)
                    {
                        foreach(var item in emvData.EncryptedTags)
                        {
                            LogMessage($"Encrypted Tags -> Key={item.Key} Value={ParseItem(item.Value)}");
                            evargs.EncryptedTags.Add($"{item.Key}", ParseItem(item.Value));
                        }
                    }
                    if (emvData.MaskedTags != null)
                    {
                        foreach (var item in emvData.MaskedTags)
                        {
                            LogMessage($"Masked Tags -> Key={item.Key} Value={ParseItem(item.Value)}");
                            evargs.MaskedTags.Add($"{item.Key}", ParseItem(item.Value));
                        }
                    }

                    // PerformTagCheck's result replaces the START_TRANS_SUCCESS value set above
                    // before the event is raised, so handlers see the checked result.
                    evargs.Result = BelviLix.Core.DependencyService.EmvHelper.PerformTagCheck(evargs);

                    _EmvCardReadEvent?.Invoke(null, evargs);
                    break;
                }
                case BRAMETOEmvResultCodesV2.Timeout:
                    {
                        var eventArgs = new ErrorTimeoutEventArgs("Card read timeout. Please restart transaction");
                        _ErrorTimeoutEvent?.Invoke(null, eventArgs);
                    }
                    break;
                case BRAMETOEmvResultCodesV2.TransactionCancelled:
                    _ErrorEventHandler?.Invoke(null, new OnErrorArgs(CardReaderError.TransactionCancelled, null));
                    break;
                default:
                    LogMessage($"EMV UNRECOGNIZED RESULT: {resultCode}");
                    _ErrorEventHandler?.Invoke(null, new OnErrorArgs(CardReaderError.ErrorReaderTransactionError, "Unknown error happened during card reading. Please try again."));
                    break;
            }
        }

        /// <summary>
        /// Serialises the NSObject to JSON, strips the surrounding brackets, then turns each
        /// comma-separated number into at least two uppercase hex digits. For example, "[10,255]"
        /// gives "0AFF", and "[]" gives an empty string. A piece that is not an integer makes
        /// int.Parse throw.
        /// </summary>
        private static string ParseItem(NSObject item)
        {
            var json = JsonConvert.SerializeObject(item);
            var cleanJson = json.Trim('[').Trim(']');
            var bytes = cleanJson.Split(new []
            {
                ","
            }, StringSplitOptions.RemoveEmptyEntries);
            string returnValue = string.Empty;
            foreach (var b in bytes)
                returnValue += int.Parse(b).ToString("X2");
            return returnValue;
        }

        /// <summary>
        /// Each element is unboxed as a byte and written as its high nibble, then its low nibble.
        /// For example, 0x3C gives "3C". Null or empty input gives an empty string, and an element
        /// that is not a boxed byte throws InvalidCastException.
        /// </summary>
        private static string BytesToHex(object[] bytes)
        {
            var hexArray = "0123456789ABCDEF".ToCharArray();
            if (bytes == null || bytes.Length < 1) return "";
            char[] hexChars = new char[bytes.Length * 2];
            int v;
            for (int j = 0; j < bytes.Length; j++)
            {
                v = (byte)bytes[j] & 0xFF;
                hexChars[j * 2] = hexArray[v >> 4];
                hexChars[j * 2 + 1] = hexArray[v & 0x0F];
            }
            return new string(hexChars);
        }

        public void UpdateFirmware(string firmwarePayload)
        {
        }

        /// <summary>
        /// Loads the XML on a background thread; completion comes back through
        /// BRAMETODevice_didConfigLoaded.
        /// </summary>
        public void UpdateConfigurationFile(string contents)
        {
            new System.Threading.Thread(() => {
                TBDIDTDeviceController.ShareController.LoadConfigWithXml(contents);
            }).Start();
        }

        public void AddPairedDeviceInformationHandler(ConnectedHandler handler)
        {
            _PairedDeviceInformationHandler = handler;
        }

        public void AddFirmwareUpdateFinishedEvent(FirmwareUpdateHandler handler)
        {
            _FirmwareUpdateEvent = handler;
        }

        public bool CanPerformFirmwareUpdate()
        {
            // Always reports firmware update as unavailable, whatever the reader state.
            return false;
        }

        public void CheckForPermissions()
        {
            
        }

        /// <summary>
        /// Every connection type is reported as permitted, and the permission-check and request
        /// methods around it do nothing.
        /// </summary>
        public bool PermissionsGranted(ReaderConnectionType type) => true;

        public void RequestPermissions(ReaderConnectionType value)
        {
            
        }

        public void AddErrorDevicePairing(ErrorDeviceConnectionHandler handler)
        {
            _ErrorDevicePairing = handler;
        }

        public void AddBluetoothEnabledHandler(BluetoothEnabledHandler handler)
        {
            _BlueEnabledEvent = handler;
        }

        public void AddRequestPermissionEvent(RequestPermissionHandler handler)
        {
            _RequestPermissionEvent = handler;
        }

        public void AddErrorEventHandler(ErrorEventHandler handler)
        {
            _ErrorEventHandler = handler;
        }
    }

    /// <summary>
    /// TypeAuth, TypeRefund, TypeSplitSale and TypeSplitTender all map to Auth.
    /// Auth-with-verification and AVS auth share one library type. Any other value throws
    /// NotImplementedException, which reaches the caller of StartTransaction.
    /// </summary>
    public static class TransactionProcessTypeExtensions
    {
        public static BRAMETOTransactionTypes ToLibType(this BelviLix.Mobile.SDK.Common.TransactionProcessType val)
        {
            switch (val)
            {
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeAuth:
                    return BRAMETOTransactionTypes.Auth;
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeAuthWithVerfication:
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeAvsAuth:
                    return BRAMETOTransactionTypes.eBRAMETOTransType_AuthAndOriginalVoid;
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeBalance:
                    return BRAMETOTransactionTypes.eBRAMETOTransType_VBalance;
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeRefund:
                    return BRAMETOTransactionTypes.Auth;
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeSplitSale:
                case BelviLix.Mobile.SDK.Common.TransactionProcessType.TypeSplitTender:
                    return BRAMETOTransactionTypes.Auth;
                default:
                    throw new NotImplementedException($"{val} not implemented yet in ToLibType extension method");
            }
        }
    }
}
