using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace BelviLix.Common
{
    public partial class VP3300Manager : IVP3300Manager, IDisposable
    {
        private ConnectRequest _connectRequest;
        private bool initialized;

        public event Action<EmvCardReaderEventArgs> OnEmvData;
        public event Action<MsrCardReaderEventArgs> OnMsrData;
        public event Action<bool> OnRequestPermissions;
        public event Action OnPermissionsForeverDenied;
        public event Action OnTransactionStarting;
        public event Action OnTransactionStopping;
        public event Action OnTransactionStart;
        public event Action OnTransactionCancelled;
        public event Action OnCardInserted;
        public event Action<string> OnDeviceAttachDettach;
        public event Action OnConnecting;
        public event Action OnConnected;
        public event Action OnDisconnected;
        public event Action<VP3300ManagerMessage> OnMessage;
        public event Action OnBluetoothOnAndReady;
        public event Action OnTransactionCompleted;

        public void OnDispose() => StopTransaction();

        public string CurrentBLEDevice => CardReaderService.CurrentBLEDevice;

        public bool IsConnected => CardReaderService.IsConnected;

        public bool IsScanning => CardReaderService.IsScanning;

        private ILogger Logger { get; }

        private IVP3300BluetoothDirectService CardReaderService { get; }

        private Lazy<IMaybeVP3300SDKConnectTimeout> MaybeTimeoutProviderLazy { get; }

        private Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect> MaybeStopTransactionOnDisconnectLazy { get; }

        private Lazy<IMaybeVP3300SDKStopTransactionOnEmvData> MaybeStopTransactionOnEmvDataLazy { get; }

        private Lazy<IMaybeVP3300SDKStopTransactionOnMSRData> MaybeStopTransactionOnMsrDataLazy { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VP3300Manager(ILogger logger, IVP3300BluetoothDirectService cardReaderService, Lazy<IMaybeVP3300SDKConnectTimeout> maybeTimeoutProviderLazy = null, Lazy<IMaybeVP3300SDKStopTransactionOnDisconnect> stopOnDisconnectLazy = null, Lazy<IMaybeVP3300SDKStopTransactionOnEmvData> _maybeStopTransactionOnEmvDataLazy = null, Lazy<IMaybeVP3300SDKStopTransactionOnMSRData> _maybeStopTransactionOnMSRDataLazy = null)
        {
            Logger = logger;
            CardReaderService = cardReaderService;
            MaybeTimeoutProviderLazy = maybeTimeoutProviderLazy;
            MaybeStopTransactionOnDisconnectLazy = stopOnDisconnectLazy;
            MaybeStopTransactionOnEmvDataLazy = _maybeStopTransactionOnEmvDataLazy;
            MaybeStopTransactionOnMsrDataLazy = _maybeStopTransactionOnMSRDataLazy;
        }

        #region Public

        public class ConnectRequest
        {
            private string Argument { get; }
            private Func<string, Task<bool>> Action { get; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConnectRequest(string arg, Func<string, Task<bool>> action)
            {
                Argument = arg;
                Action = action;
            }

            public Task<bool> Run() => Action(Argument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void StopTransaction()
        {
            RaiseOnMessage(VP3300ManagerMessage.Stopping);
            await CardReaderService.CancelTransaction();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void StartTransaction(CommandType type, double amount, int timeout)
        {
            if (!IsConnected)
            {
                RaiseOnMessage(VP3300ManagerMessage.NotConnected);
                return;
            }

            RaiseOnMessage(VP3300ManagerMessage.Starting);
            lastTransaction = () => StartTransaction(type, amount, timeout);
            await Task.Run(() => CardReaderService.StartTransaction(type, amount, timeout));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardInserted_Handler()
        {
            OnCardInserted?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransactionStopped_Handler()
        {
            try
            {
                RaiseOnMessage(VP3300ManagerMessage.Stopped);
                OnTransactionStopping?.Invoke();

                CheckStopTransactionOnDisconnect();
            }
            finally
            {
                CardReaderSubscription(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransactionStarted_Handler()
        {
            CardReaderSubscription(true);
            RaiseOnMessage(VP3300ManagerMessage.Started);
            OnTransactionStart?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseOnMessage(VP3300ManagerMessage message, [CallerMemberName] string caller = null)
        {
            Log($"Message: {message.ToString()} by {caller}");
            OnMessage?.Invoke(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransactionStarting_Handler()
        {
            OnTransactionStarting?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransactionStopping_Handler()
        {
            OnTransactionStopping?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectError_Handler(ConnectErrorCode code)
        {
            CheckStopTransactionOnDisconnect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopTransactionError_Handler(StopTransactionErrorCode code)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartTransactionError_Handler(StartTransactionErrorCode code)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReadingError_Handler(CardReadingErrorCode code)
        {
            switch (code)
            {
                case CardReadingErrorCode.Retry:
                    OnMessage?.Invoke(VP3300ManagerMessage.RetryReadCard);
                    break;
                case CardReadingErrorCode.Timeout:
                    OnMessage?.Invoke(VP3300ManagerMessage.ReadCardTimeout);
                    break;
                case CardReadingErrorCode.MediaError:
                    OnMessage?.Invoke(VP3300ManagerMessage.MediaError);
                    break;
                case CardReadingErrorCode.Other:
                
                    // this should never happen
#if DEBUG
                    OnMessage?.Invoke(VP3300ManagerMessage.ReadCardError);
#endif
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectionEvent_Handler(BluetoothDirectConnectionState state)
        {
            switch (state)
            {
                case BluetoothDirectConnectionState.Connected:

                    OnConnected?.Invoke();
                    RaiseOnMessage(VP3300ManagerMessage.Connected);

                    break;
                case BluetoothDirectConnectionState.Disconnected:

                    CheckStopTransactionOnDisconnect();

                    OnDisconnected?.Invoke();
                    RaiseOnMessage(VP3300ManagerMessage.Disconnected);

                    if (_connectRequest != null && !DisabledDisconnectLogic)
                    {
                        _ = ConnectCommandAsyncCore();
                    }

                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderServiceErrorEventHandler(object sender, OnErrorArgs args)
        {
            OnMessage?.Invoke(VP3300ManagerMessage.CardReaderServiceError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmvCardReadHandler(object sender, EmvCardReaderEventArgs args)
        {
            Log("EMV data received");
            OnEmvData?.Invoke(args);
            OnTransactionCompleted?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MsrCardReadHandler(object sender, MsrCardReaderEventArgs args)
        {
            Log("MSR data received");
            OnMsrData?.Invoke(args);
            OnTransactionCompleted?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void RequestPermissionHandler(object sender, OnRequestPermissionArg args)
        {
            OnRequestPermissions?.Invoke(args.AllGranted);
        }

        // The following event is added intentionally, so that the client can be notified
        // when the bluetooth is On and READY to use. Subscribing to the plugin's adapter
        // status change DIDNT work as the plugin's state enum has no ON_READY or similar state.
        // The adapter changes to "ON" or "TurningOn" when btoff; hence waiting on "ON" state
        // didn't work. Ideally there should have been an event that triggered when the adapter
        // was READY.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BluetoothReadyHandler()
        {
            OnBluetoothOnAndReady?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void Android_RequestPermissions()
        {
            await CardReaderService.RequestPermission();
        }

        #endregion

        #region Private

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Log(string message)
        {
            CheckEnableLogging();
            Logger.Log("[VP3300Manager] - " + message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderSubscription(bool subscribe)
        {
            // IMPORTANT: THOU SHALT NOT CHANGE ORDER OF SUBSCRIPTIONS
            if (subscribe)
            {
                CardReaderService.OnStartTransaction += TransactionStarted_Handler;
                CardReaderService.OnStopTransaction += TransactionStopped_Handler;
                CardReaderService.OnCardInserted += CardInserted_Handler;
                CardReaderService.OnStartTransactionError += StartTransactionError_Handler;
                CardReaderService.OnStopTransactionError += StopTransactionError_Handler;
                CardReaderService.OnEmvCardRead += EmvCardReadHandler;
                CardReaderService.OnMsrCardRead += MsrCardReadHandler;

                // Subcribe after other card reading events
                CardReaderService.OnCardReadingError += CardReadingError_Handler;
            }
            else
            {
                // Make sure to unsubcribe error events
                CardReaderService.OnCardReadingError -= CardReadingError_Handler;

                CardReaderService.OnStartTransaction -= TransactionStarted_Handler;
                CardReaderService.OnStopTransaction -= TransactionStopped_Handler;
                CardReaderService.OnCardInserted -= CardInserted_Handler;
                CardReaderService.OnStartTransactionError -= StartTransactionError_Handler;
                CardReaderService.OnStopTransactionError -= StopTransactionError_Handler;
                CardReaderService.OnEmvCardRead -= EmvCardReadHandler;
                CardReaderService.OnMsrCardRead -= MsrCardReadHandler;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CardReaderService_OnDeviceAttachDettach(string deviceName)
        {
            OnDeviceAttachDettach?.Invoke(deviceName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Log("Dispose called");
            // The next connect hears the reader again (Subscribe).
            subscribed = false;

            MessagingCenter.Unsubscribe<IVP3300Manager>(this, VP3300MessageType.RequestPermissions);
            MessagingCenter.Unsubscribe<IVP3300Manager>(this, VP3300MessageType.InsertCard);
            MessagingCenter.Unsubscribe<IVP3300Manager>(this, VP3300MessageType.TransactionCancelled);
            MessagingCenter.Unsubscribe<IVP3300Manager, string>(this, VP3300MessageType.TransactionStarted);
            MessagingCenter.Unsubscribe<IVP3300Manager, string>(this, VP3300MessageType.TransactionStopped);

            CardReaderService.OnBluetoothReady -= BluetoothReadyHandler;

            CardReaderService.OnDeviceAttachDettach -= CardReaderService_OnDeviceAttachDettach;

            // IMPORTANT: THOU SHALT NOT CHANGE ORDER OF SUBSCRIPTIONS
            CardReaderSubscription(false);

            CardReaderService.OnConnected -= ConnectionEvent_Handler;

            CardReaderService.OnRequestPermissions -= RequestPermissionHandler;
            CardReaderService.OnError -= CardReaderServiceErrorEventHandler;
            CardReaderService.OnConnectError -= ConnectError_Handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckEnableLogging()
        {
            if (!initialized)
            {
                if (MaybeVP3300SDKLog != null)
                {
                    CardReaderService.EnableLogging = MaybeVP3300SDKLog.MaybeVP3300SDKLog;
                }

                initialized = true;
            }
        }

        #endregion
    }
}
