/*
 * Bridges a card reader manager to SDK callbacks: the constructor subscribes to its connection,
 * transaction, scan and card-data events, and most handlers forward straight to the matching
 * callback. A timed scan runs in a background task that spins until its cancellation source fires,
 * and OnTimeout is reported when the timeout, not StopScanning, ended it. StartTransaction stores
 * the args, then either scans for 3 seconds when no reader is connected or sends a start payload
 * picked by the args and the device type. MSR and EMV data are gated on the stored args' status,
 * processed by the transaction service and reported back; Dispose unsubscribes.
 */
using BelviLix.Common;
using BelviLix.Common.CustomUI;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common.Platform;
using BelviLix.Common.CommandGenerator;
using BelviLix.Common.ResponseParser;
using BelviLix.Mobile.SDK.Common;
using BelviLix.Domain.Args;

namespace BelviLix.SDK.Common.CustomUI
{
    public class CustomUIManager : ICustomUIManager, ICustomUIManagerAndroid, ICustomUIManageriOS, ICustomUIManagerBLEiOS, IDisposable
    {
        #region [--Readonly Fields--]
        /// <summary>
        /// Source of every event this class subscribes to, and the target of the connect, send and
        /// disconnect calls; it is read through the CardReaderManager property.
        /// </summary>
        readonly IVP3300Manager cardReaderManager;
        readonly ILogger logger;
        /// <summary>
        /// Read only by DisconnectFromCurrentDevice, which checks it for null before the manager
        /// disconnects.
        /// </summary>
        readonly IVP3300BluetoothDirectService cardReaderService;
        /// <summary>
        /// Not readonly, and this is the scanner that StopScanning stops directly; StartScanning
        /// and StartTransaction instead reach a scanner through
        /// CardReaderManager.BluetoothScanner().
        /// </summary>
        IVP3300BluetoothScanner bluetoothScanner;
        readonly ISDKBluetoothScanCallback callback;
        readonly ISDKTransactionCallback sdkTransactionCallback;
        /// <summary>
        /// Processes MSR and EMV payloads together with the stored transaction args, and is handed
        /// to SDKDirectRequest when a direct payload is built.
        /// </summary>
        readonly ITransactionService transactionService;
        /// <summary>
        /// Builds the VP3300 and VP3350 start payloads in StartTransaction; CancelTransaction and
        /// the data handlers use the provider cached on CardReaderManager instead.
        /// </summary>
        readonly IVP3300LibTypeProvider vp3300LibTypeProvider;
        readonly ISDKCardReaderCallback sdkCardReaderCallback;
        #endregion

        #region [--Private Fields--]
        /// <summary>
        /// Holds the devices reported during scanning since construction; it is not reset between
        /// scans and is cleared only by Dispose, so ConnectWithAddress can match any device seen
        /// earlier.
        /// </summary>
        private HashSet<IBluetoothScannedDevice> scannedDevices;
        private string currentConnectToDeviceName;
        /// <summary>
        /// Both flags are set by SubscribeVP3300Manager and cleared by UnsubscribeVP3300Manager;
        /// StartScanning reads scanSubscribed to re-add the scan handlers after Dispose.
        /// </summary>
        private bool scanSubscribed;
        private bool startTransactionSubscribed;
        /// <summary>
        /// Set by StartTransaction and read by OnMsrData and OnEmvData for the status gate, the
        /// pin-block choice and processing; it is null until the first StartTransaction, so those
        /// handlers fail inside their try blocks and log the exception.
        /// </summary>
        private ISDKTransactionArgs currentTransactionArgs;
        /// <summary>
        /// Non-null only while a timed scan owns it; StopScanning cancels, disposes and clears it,
        /// and StartScanning compares it with its own local copy to tell a timeout from an explicit
        /// stop.
        /// </summary>
        private CancellationTokenSource startScanCTS;
        #endregion

        #region [--Public Properties--]
        #endregion

        #region [--Private Properties--]
        private IVP3300Manager CardReaderManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => cardReaderManager; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private ILogger Logger
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => logger; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private IVP3300BluetoothDirectService CardReaderService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => cardReaderService; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private IVP3300BluetoothScanner BluetoothScanner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => bluetoothScanner = value;
        }

        private ISDKBluetoothScanCallback BluetoothScanCallback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => callback; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private ISDKTransactionCallback SdkTransactionCallback 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get => sdkTransactionCallback; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private ITransactionService TransactionService
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => transactionService; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private IVP3300LibTypeProvider VP3300LibTypeProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => vp3300LibTypeProvider; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        private ISDKCardReaderCallback SdkCardReaderCallback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => sdkCardReaderCallback; // DON'T COMBINE THIS WITH THE LAMBDAS BELOW. STOP TRYING!!
        }

        /// <summary>
        /// Each read builds a new empty set, so it is read once, to initialise scannedDevices. Two
        /// devices count as equal when either the Address or the UUID matches, while the hash mixes
        /// both with XOR; both properties must be non-null, since the hash calls GetHashCode on
        /// each.
        /// </summary>
        private HashSet<IBluetoothScannedDevice> CreateScannedDevices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new HashSet<IBluetoothScannedDevice>(new LambdaEqualityComparer<IBluetoothScannedDevice>((d1, d2) =>
                {
                    return d1.Address == d2.Address || d1.UUID == d2.UUID;
                },
                d => d.Address.GetHashCode() ^ d.UUID.GetHashCode()));
            }
        }
        #endregion





        #region [--Constructors--]
        /// <summary>
        /// Stores every dependency and creates the device set before subscribing, because
        /// OnScannedDevice writes to that set; manager events reach the callbacks as soon as
        /// construction returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomUIManager(IVP3300Manager cardReaderManager, ILogger logger,
            IVP3300BluetoothDirectService cardReaderService,
            IVP3300BluetoothScanner bluetoothScanner,
            ITransactionService transactionService,
            ISDKTransactionCallback sdkTransactionCallback,
            ISDKBluetoothScanCallback callback,
            IVP3300LibTypeProvider vp3300LibTypeProvider,
            ISDKCardReaderCallback sdkCardReaderCallback
            )
        {
            this.cardReaderManager = cardReaderManager;
            this.logger = logger;
            this.cardReaderService = cardReaderService;
            this.bluetoothScanner = bluetoothScanner;
            this.transactionService = transactionService;
            this.sdkTransactionCallback = sdkTransactionCallback;
            this.callback = callback;            
            this.vp3300LibTypeProvider = vp3300LibTypeProvider;
            this.sdkCardReaderCallback = sdkCardReaderCallback;
            this.scannedDevices = CreateScannedDevices;
            SubscribeVP3300Manager();
        }
        #endregion

        #region [--Dispose--]
        /// <summary>
        /// Removes all handlers and empties the device set; a later StartScanning re-adds only the
        /// scan-related handlers, not the connection, transaction or card-data ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            UnsubscribeVP3300Manager();
            this.scannedDevices.Clear();
        }
        #endregion

        #region [--Private Methods--]
        /// <summary>
        /// Calling this twice would attach every handler twice, since the flags are set here but
        /// not checked. BluetoothScanner() and CardReaderService() are called again for each
        /// subscription, so they must return the same instances later for the matching unsubscribes
        /// to detach these handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeVP3300Manager()
        {
            CardReaderManager.OnMessage += CardReaderManager_OnMessage;
            CardReaderManager.BluetoothScanner().OnBluetoothDisabled += OnBluetoothDisabled;
            CardReaderManager.BluetoothScanner().OnBluetoothPermissionsNotGranted += BluetoothScanner_OnBluetoothPermissionsNotGranted;
            CardReaderManager.BluetoothScanner().OnDevice += OnScannedDevice;
            CardReaderManager.BluetoothScanner().OnScanStarted += OnBluetoothScanStarted;
            CardReaderManager.OnConnected += CardReaderManager_OnConnected;
            CardReaderManager.OnConnecting += CardReaderManager_OnConnecting;
            CardReaderManager.OnDisconnected += CardReaderManager_OnDisconnected;
            CardReaderManager.OnTransactionCancelled += CardReaderManager_OnTransactionCancelled;
            CardReaderManager.OnTransactionStart += CardReaderManager_OnTransactionStart;
            CardReaderManager.OnTransactionStarting += CardReaderManager_OnTransactionStarting;
            CardReaderManager.OnBluetoothOnAndReady += CardReaderManager_OnBluetoothOnAndReady;

            CardReaderManager.CardReaderService().OnEmvData += OnEmvData;
            CardReaderManager.CardReaderService().OnMsrData += OnMsrData;

            this.scanSubscribed = true;
            this.startTransactionSubscribed = true;
        }

        /// <summary>
        /// Mirrors SubscribeVP3300Manager handler by handler; removing a handler that is not
        /// attached does nothing, so calling this twice raises no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeVP3300Manager()
        {
            CardReaderManager.OnMessage -= CardReaderManager_OnMessage;
            CardReaderManager.BluetoothScanner().OnBluetoothDisabled -= OnBluetoothDisabled;
            CardReaderManager.BluetoothScanner().OnBluetoothPermissionsNotGranted -= BluetoothScanner_OnBluetoothPermissionsNotGranted;
            CardReaderManager.BluetoothScanner().OnDevice -= OnScannedDevice;
            CardReaderManager.BluetoothScanner().OnScanStarted -= OnBluetoothScanStarted;
            CardReaderManager.OnConnected -= CardReaderManager_OnConnected;
            CardReaderManager.OnConnecting -= CardReaderManager_OnConnecting;
            CardReaderManager.OnDisconnected -= CardReaderManager_OnDisconnected;
            CardReaderManager.OnTransactionCancelled -= CardReaderManager_OnTransactionCancelled;
            CardReaderManager.OnTransactionStart -= CardReaderManager_OnTransactionStart;
            CardReaderManager.OnTransactionStarting -= CardReaderManager_OnTransactionStarting;
            CardReaderManager.OnBluetoothOnAndReady -= CardReaderManager_OnBluetoothOnAndReady;
            CardReaderManager.CardReaderService().OnEmvData -= OnEmvData;
            CardReaderManager.CardReaderService().OnMsrData -= OnMsrData;
            this.scanSubscribed = false;
            this.startTransactionSubscribed = false;
        }

        /// <summary>
        /// This handler and the connection, transaction and message handlers below each forward one
        /// manager event unchanged to SdkCardReaderCallback, keeping no state here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnDisconnected()
        {
            SdkCardReaderCallback.OnCardReaderDisconnected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnConnected()
        {
            SdkCardReaderCallback.OnCardReaderConnected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnConnecting()
        {
            SdkCardReaderCallback.OnCardReaderConnecting();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnTransactionCancelled()
        {
            this.SdkCardReaderCallback.OnCardReaderTransactionCancelled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnTransactionStart()
        {
            this.SdkCardReaderCallback.OnCardReaderTransactionStarted();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnTransactionStarting()
        {
            this.SdkCardReaderCallback.OnCardReaderTransactionStarting();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnBluetoothOnAndReady()
        {
            this.SdkCardReaderCallback.OnBluetoothOnAndReady();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderManager_OnMessage(VP3300ManagerMessage msg)
        {
            SdkCardReaderCallback.OnMessage(msg);
        }

        /// <summary>
        /// Stops the injected scanner, then, if a timed scan is running, cancels its source so the
        /// background loop ends, and clears the field; StartScanning checks that cleared field to
        /// skip its OnTimeout report. With no timed scan, only the scanner stop happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopScanning()
        {
            this.bluetoothScanner.Stop();

            if (startScanCTS != null)
            {
                this.startScanCTS.Cancel();
                this.startScanCTS.Dispose();
                this.startScanCTS = null;
            }
        }

        /// <summary>
        /// Also called directly by ConnectWithName, so the scan callback sees a scan start before a
        /// connect by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBluetoothScanStarted()
        {
            this.BluetoothScanCallback.OnScanStarted();
        }

        /// <summary>
        /// This is async void, so the caller gets control back at the first await and cannot
        /// observe completion or exceptions. timeout is in milliseconds, as passed to CancelAfter;
        /// 0 means the scan runs until StopScanning and no timeout is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void StartScanning(int timeout)
        {
            // Only the scan-related handlers are re-added here, which covers a scan started after
            // Dispose.
            if (this.scanSubscribed == false)
            {
                CardReaderManager.OnMessage += CardReaderManager_OnMessage;
                CardReaderManager.BluetoothScanner().OnBluetoothDisabled += OnBluetoothDisabled;
                CardReaderManager.BluetoothScanner().OnBluetoothPermissionsNotGranted += BluetoothScanner_OnBluetoothPermissionsNotGranted;
                CardReaderManager.BluetoothScanner().OnDevice += OnScannedDevice;
                CardReaderManager.BluetoothScanner().OnScanStarted += OnBluetoothScanStarted;
                this.scanSubscribed = true;
            }

            // Example: StartTransaction passes 3000, so the source cancels itself after 3 s, the
            // loop exits, the scanner is stopped and, because StopScanning did not clear the
            // field, OnTimeout fires.
            if (timeout != 0)
            {
                this.startScanCTS = new CancellationTokenSource();
                // Kept in a local because StopScanning may set the field to null while this scan
                // is still running.
                CancellationTokenSource scanCTS = this.startScanCTS;
                this.startScanCTS.CancelAfter(timeout);
                try
                {
                    string errorFoundEarlyOut = "Unable to start scanning as VP3300Manager is null. Possible platform error.";

                    // The token is also passed to Task.Run; if it is already cancelled before the
                    // task starts, the await throws OperationCanceledException and the catch below
                    // reports the timeout.
                    await Task.Run(() =>
                    {

                        // The manager is checked before the scan and again after the wait; a throw
                        // here is not an OperationCanceledException, so the catch below does not
                        // handle it, although finally still runs.
                        if (CardReaderManager == null)
                        {
                            throw new Exception(errorFoundEarlyOut);
                        }

                        CardReaderManager.BluetoothScanner().Start();

                        // Polls the token continuously, occupying a thread-pool thread until the
                        // timeout or StopScanning cancels the source.
                        while (!scanCTS.IsCancellationRequested)
                        {
                            // Window of opportunity for cancellation after the scan started. Scanner will continuously
                            // scan and not stop until told so.
                        }

                        if (CardReaderManager == null)
                        {
                            throw new Exception(errorFoundEarlyOut);
                        }

                        // Runs for both a timeout and an explicit stop, so the manager's scanner
                        // is stopped here even after StopScanning has already stopped the injected
                        // one.
                        CardReaderManager.BluetoothScanner().Stop();

                    }, scanCTS.Token);

                    // StopScanning clears the field, so a field still holding this source means
                    // the timeout ended the scan.
                    if (this.startScanCTS == scanCTS)
                    {
                        BluetoothScanCallback.OnTimeout();
                    }
                }
                catch (OperationCanceledException exception)
                {
                    // stop detecting
                    BluetoothScanCallback.OnTimeout();
                    Logger.LogError(exception);
                    Logger.LogMessage("Unable to run scan async using CTS, look at inner exception above.");
                }
                finally
                {
                    //dispose
                    scanCTS.Dispose();
                    // Clears the field only while it still holds this scan's source, so a source
                    // set by a newer scan in the meantime is left in place.
                    if (this.startScanCTS == scanCTS)
                    {
                        this.startScanCTS = null;
                    }
                }
            }
            else
            {
                // Untimed path: it starts the scan and returns; the scan runs until StopScanning,
                // and no timeout is reported.
                if (CardReaderManager == null)
                {
                    string errorFoundEarlyOut = "Unable to start scanning as VP3300Manager is null. Possible platform error.";
                    throw new Exception(errorFoundEarlyOut);
                }

                CardReaderManager.BluetoothScanner().Start();
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBluetoothDisabled()
        {
            this.BluetoothScanCallback.OnBluetoothDisabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BluetoothScanner_OnBluetoothPermissionsNotGranted()
        {
            this.BluetoothScanCallback.OnBluetoothPermissionsNotGranted();
        }

        /// <summary>
        /// The first sighting of a device is added to the set and reported through OnNewDevice;
        /// sightings that the set already matches are dropped, so repeated advertisements do not
        /// reach the callback again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnScannedDevice(IBluetoothScannedDevice incomingDevice)
        {
            bool isDuplicated = this.scannedDevices.Contains(incomingDevice);

            if (isDuplicated == false)
            {
                this.scannedDevices.Add(incomingDevice);
                this.BluetoothScanCallback.OnNewDevice(incomingDevice);
            }
        }

        /// <summary>
        /// The work runs on the thread pool. A null or whitespace uuid does nothing, and a string
        /// that Guid.Parse rejects throws FormatException, which the catch logs instead of passing
        /// it to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void ConnectWithUUID(string uuid)
        {
            try
            {
                await Task.Run(() =>
                {
                    if (string.IsNullOrWhiteSpace(uuid) == false)
                    {
                        Guid myUUID = Guid.Parse(uuid);
                        this.CardReaderManager.Connect(myUUID);
                    }
                }).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
                Logger.LogMessage("ConnectWithUUID: Inner exception found above.");
            }
        }

        /// <summary>
        /// Matches the address case-insensitively against devices seen since construction and
        /// connects using the first match's UUID. No match does nothing, and a UUID that Guid.Parse
        /// rejects throws to the caller, because there is no catch here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectWithAddress(string address)
        {
            foreach (var scannedDevice in scannedDevices)
            {
                if (string.Equals(scannedDevice.Address, address, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.CardReaderManager.Connect(Guid.Parse(scannedDevice.UUID));
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the name, ends any scan including a timed one, raises the scan-started callback,
        /// then connects by name on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectWithName(string name)
        {
            this.currentConnectToDeviceName = name;
            StopScanning();
            OnBluetoothScanStarted();
            this.CardReaderManager.Connect(name);
        }

        /// <summary>
        /// async void: the disconnect runs on the thread pool, and a missing direct service becomes
        /// an exception that is logged rather than returned to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void DisconnectFromCurrentDevice()
        {
            try
            {
                await Task.Run(() =>
                {
                    if (CardReaderService != null)
                    {
                        CardReaderManager.DisconnectNow();
                    }
                    else
                    {
                        string error = "Platform-specific CardReaderService is null, possible platform problem where we cannot use cached instance.";
                        throw new Exception(error);
                    }
                });
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
                Logger.LogMessage("DisconnectFromCurrentDevice: Inner exception found above.");
            }

            // Runs after the await whether or not the disconnect succeeded, since the catch does
            // not rethrow.
            currentConnectToDeviceName = string.Empty;
        }

        /// <summary>
        /// The args are stored first so the MSR and EMV handlers can use them when card data
        /// arrives, including after a scan and connect started from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartTransaction(ISDKTransactionArgs args)
        {
            this.currentTransactionArgs = args;

            // auto-scan won't try to connect to device until the user clicks start transaction!
            if (CardReaderManager.IsConnected == false)
            {
                // StartScanning is async void, so this returns once the scan task is queued; no
                // payload is sent in this call.
                this.StartScanning(timeout: 3000);
            }
            else
            {
                // Stops the manager's scanner before any command goes to the connected reader.
                CardReaderManager.BluetoothScanner().Stop();

                var cardNumberArgs = args as ICardNumberTransactionArgs;

                // Card-number args take priority over the device type: for any device they send
                // the direct request's payload.
                if (cardNumberArgs != null)
                {
                    SDKDirectRequest sdkDirectRequest = new SDKDirectRequest(this.TransactionService, cardNumberArgs);
                    var directHandler = sdkDirectRequest.DirectRequestHandler;

                    this.CardReaderManager.SendCommand(directHandler.PayloadAction);

                    return;
                }
                else
                {
                    // Other args are routed by device type; a type not listed here sends nothing.
                    switch (CardReaderManager.DeviceType)
                    {
                        case DomainEnums.DeviceType.VP3300:
                            this.CardReaderManager.SendCommand(this.VP3300LibTypeProvider.CreateCommandGenerator(args).GenerateVP3300Payload());
                            break;
                        case DomainEnums.DeviceType.VP3350:
                            this.CardReaderManager.SendCommand(this.VP3300LibTypeProvider.CreateCommandGenerator(args).GenerateVP3350Payload());
                            break;
                        case DomainEnums.DeviceType.KDynamo:
                            // The cast throws InvalidCastException when KDynamo args are not
                            // ITokenTransactionArgs, and nothing in this method catches it.
                            SDKDirectRequest sdkDirectRequest = new SDKDirectRequest(this.TransactionService, (ITokenTransactionArgs)args);
                            var directHandler = sdkDirectRequest.DirectRequestHandler;
                            this.CardReaderManager.SendCommand(directHandler.PayloadAction);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the provider cached on the manager rather than the injected one; without it, only a
        /// log line is written and no cancel payload is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelTransaction()
        {
            IVP3300LibTypeProvider provider = CardReaderManager.VP3300LibProvider;

            if(provider == null)
            {
                this.LogMissingLibProvider();
                return;
            }

            this.CardReaderManager.SendCommand(provider.CreateCommandGenerator().GenerateCancelPayload());
        }

        /// <summary>
        /// This is an async void event handler, so the event raiser resumes at the first await and
        /// later processing runs after the event call has returned. Every return, including the
        /// early ones, passes through finally, which waits 250 ms and then resets the status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnMsrData(MsrCardReaderEventArgs msrArgs)
        {
            const string msrDataDiscard = "Received MSR data while data set...";
            try
            {
                // re-init vars
                IMsrResponseParser msrResponseParser = null;
                IMsrWithPinResponseParser msrPinResponseParser = null;
                string log = null;

                // Data is discarded when the stored args report Idle or DataSet; the cast assumes
                // that CardReaderStatus holds SDKCardReaderStatus values.
                DomainEnums.SDKCardReaderStatus cardReaderStatus = (DomainEnums.SDKCardReaderStatus)currentTransactionArgs.CardReaderStatus;
                if(cardReaderStatus == DomainEnums.SDKCardReaderStatus.Idle || cardReaderStatus == DomainEnums.SDKCardReaderStatus.DataSet)
                {
                    this.SetCardReaderStatus(msrDataDiscard);
                    return;
                }

                // Written to the reader service, not to currentTransactionArgs, which the check
                // above reads.
                CardReaderManager.CardReaderService().SetStatus(DomainEnums.SDKCardReaderStatus.DataSet);

                IVP3300LibTypeProvider provider = CardReaderManager.VP3300LibProvider;

                if (provider == null)
                {
                    LogMissingLibProvider();
                    return;
                }

                // The parser is built only for its ToString text in the log; the payload itself
                // goes to the transaction service below.
                if (currentTransactionArgs.HasPinBlock)
                {
                    msrPinResponseParser = provider.CreateMsrWithPinResponseParser();
                    log = msrPinResponseParser.ToString();
                }
                else
                {
                    msrResponseParser = provider.CreateMsrResponseParser();
                    log = msrResponseParser.ToString();
                }

                Logger.LogMessage(log);
                // Waits 500 ms before processing; the raw MSR payload and the stored args go to
                // the service, and the result is reported together with the same payload.
                await Task.Delay(500);
                var serviceResult = await transactionService.ProcessInScopeTransactionAsync(msrArgs.Payload, currentTransactionArgs);
                
                this.SdkTransactionCallback.OnMsrResult(sdkArgs: new SdkMsrArgs(msrArgs.Payload), serviceResult);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
                Logger.LogMessage("OnMsrData() encountered an exception, please see above in log.");
            }
            finally
            {
                // Give the magic stripe reader time to settle down, so we don't accidentally miss the 
                // following EMV data command from VP3300 hardware.
                await Task.Delay(TimeSpan.FromMilliseconds(250));
                SetCardReaderStatus(msrDataDiscard);
            }
        }

        /// <summary>
        /// Uses the same status gate as OnMsrData, but the report type parsed from the payload
        /// decides among logging, a device reply and processing. The locals live outside the try so
        /// finally can read them: finally aborts through FailSafeAbort for EXTERNAL_REQUEST or
        /// TRANS_FAILURE, and otherwise sends emvError as the reader response and resets the
        /// status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnEmvData(EmvCardReaderEventArgs emvArgs)
        {
            const string emvDataDiscard = "Received EMV data while data set...";
            const string validateEmvData = "Unable to validate emv data as it is null...";

            // prep incase of failure.
            string emvError = null;
            string emvpayload = null;
            // Returns made before parsing leave reportType at its default value, and finally
            // branches on that value.
            CommandType reportType = default;

            try
            {
                IEmvResponseParser emvResponseParser = null;

                // validate state
                DomainEnums.SDKCardReaderStatus cardReaderStatus = (DomainEnums.SDKCardReaderStatus)currentTransactionArgs.CardReaderStatus;
                if (cardReaderStatus == DomainEnums.SDKCardReaderStatus.DataSet || cardReaderStatus == DomainEnums.SDKCardReaderStatus.Idle)
                {
                    this.SetCardReaderStatus(emvDataDiscard);
                    return;
                }

                // set state
                CardReaderManager.CardReaderService().SetStatus(DomainEnums.SDKCardReaderStatus.DataSet);

                // init
                if (emvArgs == null)
                {
                    // Checked only after DataSet has already been set on the service; finally
                    // still runs for this return.
                    this.SetCardReaderStatus(validateEmvData);
                    return;
                }

                // pre-parse to local vars
                emvError = emvArgs.Error;
                emvpayload = emvArgs.Payload;

                // fail on error
                if (string.IsNullOrWhiteSpace(emvError) == false)
                {
                    // On a reader error, the payload and the type are cleared and the method
                    // returns, leaving emvError set for finally to use.
                    emvpayload = null;
                    reportType = default;
                    return;
                }

                // extract report type
                reportType = EmvResponseParser.GetCommandType(emvpayload);

                // success report type means we hit emv.
                if (reportType == CommandType.SUCCESS_REPORT || reportType == CommandType.TRANS_FAILURE)
                {
                    // These two types are only logged here; TRANS_FAILURE still goes on to
                    // processing, and then finally calls FailSafeAbort.
                    IVP3300LibTypeProvider provider = CardReaderManager.VP3300LibProvider;

                    if (provider == null)
                    {
                        LogMissingLibProvider();
                        return;
                    }

                    emvResponseParser = provider.CreateEmvResponseParser();

                    this.Log(emvResponseParser.ToString());
                }

                // 500ms delay.
                await Task.Delay(500);

                // special handling:
                if (reportType == CommandType.SET_PAYMENT_METHOD)
                {
                    // SET_PAYMENT_METHOD is answered without transaction processing: a VP3350 gets
                    // a payload from the NFC command generator, other devices get the received
                    // payload sent back unchanged, and finally then sends the response.
                    if (CardReaderManager.DeviceType == DomainEnums.DeviceType.VP3350)
                    {
                        IVP3300LibTypeProvider provider = CardReaderManager.VP3300LibProvider;

                        if(provider == null)
                        {
                            LogMissingLibProvider();
                            return;
                        }

                        emvpayload = provider.CreateNFCCommandGenerator().GetLCDandSetConfigurationPayload();
                    }

                    // send the payload
                    CardReaderManager.SendCommandBlindly(emvpayload);
                    return;
                }

                // handle all other instances
                var serviceResult = await transactionService.ProcessInScopeTransactionAsync(
                    emvArgs.Payload,
                    currentTransactionArgs);

                // result handling
                this.SdkTransactionCallback.OnEmvResult(sdkArgs: new SdkEmvArgs(emvArgs.Payload), serviceResult);
            }
            catch (Exception exception)
            {
                // Keeps the exception text so that finally reports it through SendResponse, unless
                // the report type calls for an abort.
                emvError = exception.Message;

                Logger.LogError(exception);
                Logger.LogMessage("EMV Data Handled encountered an exception, please review output above.");
            }
            finally
            {
                // if we may get something we want to abort gracefully from.
                if (reportType == CommandType.EXTERNAL_REQUEST || reportType == CommandType.TRANS_FAILURE)
                {
                    ISDKTransactionCallback transactionCallback = this.SdkTransactionCallback;

                    // On the abort path, no SendResponse is sent and this method does not reset
                    // the status.
                    transactionCallback.FailSafeAbort(
                        "EMV Data fault, aborting gracefully, please see console output for more details.",
                        "Please retry transation and open an issue if this continues to happen.");
                }
                else
                {
                    // send the response
                    this.CardReaderManager.SendResponse(emvError);

                    // cleanup
                    this.SetCardReaderStatus(emvDataDiscard);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Log(string message)
        {
            Logger.LogMessage(message);
        }

        /// <summary>
        /// Passes a text message, not an SDKCardReaderStatus value, to the reader service's
        /// SetStatus; the data handlers call it for discards and cleanup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCardReaderStatus(string message)
        {
            CardReaderManager.CardReaderService().SetStatus(message);
        }

        /// <summary>
        /// Shared by CancelTransaction and both data handlers for when the manager has no cached
        /// provider; each caller returns right after calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogMissingLibProvider()
        {
            string platformIssueNoLib = "VP3300 library cached in CardReaderManager is null, possible platform-specific initialization issue...";
            this.Log(platformIssueNoLib);
        }
        #endregion
    }
}
