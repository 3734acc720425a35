using System;
using System.Threading.Tasks;

namespace BelviLix.Common
{
    /// <summary>
    /// The connect half of VP3300Manager: the reader's connection callbacks are heard from the
    /// first connect on; a connect request is kept until DisconnectNow, so a reader that drops
    /// is connected again (ConnectionEvent_Handler).
    /// </summary>
    public partial class VP3300Manager
    {
        private bool subscribed;

        // Given by an SDK host that wants the reader library's own log; none does here.
        private IMaybeVP3300SDKLog MaybeVP3300SDKLog { get; }

        public Task<bool> Connect(Guid uuid) => Connect(new ConnectRequest(uuid.ToString(), arg => CardReaderService.iOS_ConnectWithUUID(Guid.Parse(arg))));

        public Task<bool> Connect(string name) => Connect(new ConnectRequest(name, CardReaderService.ConnectWithName));

        private Task<bool> Connect(ConnectRequest request)
        {
            Subscribe();
            _connectRequest = request;
            return ConnectCommandAsyncCore();
        }

        public async Task DisconnectNow()
        {
            _connectRequest = null;
            if (IsConnected)
                await CardReaderService.Disconnect();
        }

        public async Task StopTransactionAsync()
        {
            RaiseOnMessage(VP3300ManagerMessage.Stopping);
            await CardReaderService.CancelTransaction();
        }

        private async Task<bool> ConnectCommandAsyncCore()
        {
            var request = _connectRequest;
            if (request == null)
                return false;
            OnConnecting?.Invoke();
            RaiseOnMessage(VP3300ManagerMessage.ConnectingBusy);
            if (await request.Run())
                return true;
            _connectRequest = null;
            RaiseOnMessage(VP3300ManagerMessage.DeviceNotFoundOrOTA);
            return false;
        }

        private void Subscribe()
        {
            if (subscribed)
                return;
            subscribed = true;
            CardReaderService.OnConnected += ConnectionEvent_Handler;
            CardReaderService.OnConnectError += ConnectError_Handler;
            CardReaderService.OnError += CardReaderServiceErrorEventHandler;
            CardReaderService.OnRequestPermissions += RequestPermissionHandler;
            CardReaderService.OnBluetoothReady += BluetoothReadyHandler;
            CardReaderService.OnDeviceAttachDettach += CardReaderService_OnDeviceAttachDettach;
            // Heard for good: TransactionStarted_Handler adds the card-data handlers of each
            // transaction, TransactionStopped_Handler takes them off again.
            CardReaderService.OnStartTransaction += TransactionStarted_Handler;
        }

        private void CheckStopTransactionOnDisconnect()
        {
            if (MaybeStopTransactionOnDisconnectLazy?.Value?.StopTransactionOnDisconnect == true)
                StopTransaction();
        }
    }
}
