/*
 * Implements the VP3300 Bluetooth card reader service contracts for iOS as a partial class.
 * Callers plug in callbacks for card reads, errors, connection changes and transaction steps
 * through write-only properties, and each property stores its delegate in a matching private
 * field. A permission request goes through RequestPermissions, which raises the single handler set
 * by SubscribeRequestPermissionEvent. Log writes messages through Logger at Info level.
 */
extern alias core;
using System;
using System.Runtime.CompilerServices;
using BelviLix.Common;
using BelviLix.Mobile.SDK.Common;
using CoreFoundation;
using VP3300IOSSDK;

namespace BelviLix.Mobile.iOS.SDK
{
    using EmvCardReadHandler = core::BelviLix.EmvCardReadHandler;
    using ErrorEventHandler = core::BelviLix.ErrorEventHandler;
    using MsrCardReadHandler = core::BelviLix.MsrCardReadHandler;
    using RequestPermissionHandler = core::BelviLix.RequestPermissionHandler;
    using LogLevel = xCore.LogLevel;

    public partial class VP3300DirectService : IVP3300BluetoothDirectService, IBaseCardReaderService, IDisposable
    {
        /// <summary>
        /// Each handler field below is written only by its matching write-only property further
        /// down, and it stays null until that property is set.
        /// </summary>
        private EmvCardReadHandler emvCardReadHandler;

        private ErrorEventHandler errorEventHandler;

        private MsrCardReadHandler msrCardReadEvent;

        private Action bluetoothReadyEvent;

        private Action transactionStarting;

        private Action<CardReadingErrorCode> cardReadingError;

        private Action transactionStopping;

        private Action cardInserted;

        private Action<BluetoothDirectConnectionState> connectionEvent;

        private Action<StartTransactionErrorCode> startTransactionError;

        private Action<StopTransactionErrorCode> stopTransactionError;

        private Action<ConnectErrorCode> connectError;

        private Action transactionStarted;

        private Action transactionStopped;

        /// <summary>
        /// Receives a string, used for both device attach and detach notifications.
        /// </summary>
        private Action<string> onDeviceAttachDettach;
        /// <summary>
        /// Get-only auto properties; they can be assigned only during construction or by an
        /// initializer.
        /// </summary>
        public ILogger Logger { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string CurrentBLEDevice { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        private IVP3300LibTypeProvider LibTypeProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Every message goes out at Info level; callers cannot choose another level through this
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Log(string message)
        {
            this.Logger.Log(message, LogLevel.Info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VP3300DirectService()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Destroy()
        {
        }

        public bool IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool IsScanning { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestPermissions()
        {
            // The null-conditional call makes this a no-op when no handler has been subscribed.
            // Each call passes this service as sender, together with a new OnRequestPermissionArg.
            this._RequestPermissionEvent?.Invoke(this, new OnRequestPermissionArg());
        }

        /// <summary>
        /// A caller can replace a handler through these properties but cannot read it back. Setting
        /// one again overwrites the earlier delegate instead of combining them, and null clears it.
        /// </summary>
        public EmvCardReadHandler EmvCardReadHandler { [MethodImpl(MethodImplOptions.NoInlining)] set => this.emvCardReadHandler = value; }

        public ErrorEventHandler ErrorEventHandler { [MethodImpl(MethodImplOptions.NoInlining)] set => this.errorEventHandler = value; }

        public MsrCardReadHandler MsrCardReadEvent { [MethodImpl(MethodImplOptions.NoInlining)] set => this.msrCardReadEvent = value; }

        public Action BluetoothReadyEvent { [MethodImpl(MethodImplOptions.NoInlining)] set => this.bluetoothReadyEvent = value; }

        public Action TransactionStarting { [MethodImpl(MethodImplOptions.NoInlining)] set => this.transactionStarting = value; }

        public Action<CardReadingErrorCode> CardReadingError { [MethodImpl(MethodImplOptions.NoInlining)] set => this.cardReadingError = value; }

        public Action TransactionStopping { [MethodImpl(MethodImplOptions.NoInlining)] set => this.transactionStopping = value; }

        public Action CardInserted { [MethodImpl(MethodImplOptions.NoInlining)] set => this.cardInserted = value; }

        public Action<BluetoothDirectConnectionState> ConnectionEvent { [MethodImpl(MethodImplOptions.NoInlining)] set => this.connectionEvent = value; }

        public Action<StartTransactionErrorCode> StartTransactionError { [MethodImpl(MethodImplOptions.NoInlining)] set => this.startTransactionError = value; }

        public Action<StopTransactionErrorCode> StopTransactionError { [MethodImpl(MethodImplOptions.NoInlining)] set => this.stopTransactionError = value; }

        public Action<ConnectErrorCode> ConnectError { [MethodImpl(MethodImplOptions.NoInlining)] set => this.connectError = value; }

        public Action TransactionStarted { [MethodImpl(MethodImplOptions.NoInlining)] set => this.transactionStarted = value; }

        public Action TransactionStopped { [MethodImpl(MethodImplOptions.NoInlining)] set => this.transactionStopped = value; }

        public Action<string> OnDeviceAttachDettach { [MethodImpl(MethodImplOptions.NoInlining)] set => this.onDeviceAttachDettach = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableLogging(bool enable)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Android_ConnectWithAddress(string address)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectWithName(string name)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void iOS_ConnectWithUUID(Guid uuid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disconnect()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopTransaction()
        {
        }

        /// <summary>
        /// A field-like private event, so code inside the class can assign it directly as well as
        /// raise it.
        /// </summary>
        private event RequestPermissionHandler _RequestPermissionEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubscribeRequestPermissionEvent(RequestPermissionHandler handler)
        {
            // Assignment rather than +=, so a new handler replaces any earlier one, and passing
            // null removes the subscription.
            this._RequestPermissionEvent = handler;
        }
    }
}
