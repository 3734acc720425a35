/*
 * Exposes the service's own members through explicit IVP3300BluetoothDirectService members, so
 * these forms are reachable only through an interface reference. The reader's delegate types come
 * from the assembly referenced under the core alias. Each call runs the matching member
 * synchronously and wraps the outcome in an already-completed task, so nothing here waits on the
 * reader.
 */
extern alias core;
using System;
using System.Threading.Tasks;
using BelviLix.Common;

namespace BelviLix.Mobile.iOS.SDK
{
    using EmvCardReadHandler = core::BelviLix.EmvCardReadHandler;
    using ErrorEventHandler = core::BelviLix.ErrorEventHandler;
    using MsrCardReadHandler = core::BelviLix.MsrCardReadHandler;
    using RequestPermissionHandler = core::BelviLix.RequestPermissionHandler;

    /// <summary>
    /// The service as VP3300Manager drives the reader library (IVP3300BluetoothDirectService), over
    /// its own members: a listener added to an event takes the place of the callback, as its
    /// write-only property does (the last one wins); a connect answers whether the reader is connected.
    /// </summary>
    public partial class VP3300DirectService
    {
        /// <summary>
        /// Removing a handler subtracts it from the backing field, so it has an effect only while
        /// that field holds the handler. Subtracting a handler the field does not hold changes
        /// nothing.
        /// </summary>
        event Action IVP3300BluetoothDirectService.OnStartTransaction { add => TransactionStarted = value; remove => transactionStarted -= value; }
        event Action IVP3300BluetoothDirectService.OnStopTransaction { add => TransactionStopped = value; remove => transactionStopped -= value; }
        event Action IVP3300BluetoothDirectService.OnCardInserted { add => CardInserted = value; remove => cardInserted -= value; }
        event Action<StartTransactionErrorCode> IVP3300BluetoothDirectService.OnStartTransactionError { add => StartTransactionError = value; remove => startTransactionError -= value; }
        event Action<StopTransactionErrorCode> IVP3300BluetoothDirectService.OnStopTransactionError { add => StopTransactionError = value; remove => stopTransactionError -= value; }
        event EmvCardReadHandler IVP3300BluetoothDirectService.OnEmvCardRead { add => EmvCardReadHandler = value; remove => emvCardReadHandler -= value; }
        event MsrCardReadHandler IVP3300BluetoothDirectService.OnMsrCardRead { add => MsrCardReadEvent = value; remove => msrCardReadEvent -= value; }
        event Action<CardReadingErrorCode> IVP3300BluetoothDirectService.OnCardReadingError { add => CardReadingError = value; remove => cardReadingError -= value; }
        event Action IVP3300BluetoothDirectService.OnBluetoothReady { add => BluetoothReadyEvent = value; remove => bluetoothReadyEvent -= value; }
        event Action<string> IVP3300BluetoothDirectService.OnDeviceAttachDettach { add => OnDeviceAttachDettach = value; remove => onDeviceAttachDettach -= value; }
        event Action<BluetoothDirectConnectionState> IVP3300BluetoothDirectService.OnConnected { add => ConnectionEvent = value; remove => connectionEvent -= value; }
        /// <summary>
        /// This is the one adder that goes through a subscribe method instead of assigning a
        /// property.
        /// </summary>
        event RequestPermissionHandler IVP3300BluetoothDirectService.OnRequestPermissions { add => SubscribeRequestPermissionEvent(value); remove => _RequestPermissionEvent -= value; }
        event ErrorEventHandler IVP3300BluetoothDirectService.OnError { add => ErrorEventHandler = value; remove => errorEventHandler -= value; }
        event Action<ConnectErrorCode> IVP3300BluetoothDirectService.OnConnectError { add => ConnectError = value; remove => connectError -= value; }

        /// <summary>
        /// The logging switch is write-only here: the interface can turn logging on or off but
        /// cannot read the setting back.
        /// </summary>
        bool IVP3300BluetoothDirectService.EnableLogging { set => EnableLogging(value); }

        Task<bool> IVP3300BluetoothDirectService.ConnectWithName(string name)
        {
            ConnectWithName(name);
            // IsConnected is read as soon as ConnectWithName returns. A connection that completes
            // later still yields a task holding the earlier value.
            return Task.FromResult(IsConnected);
        }

        Task<bool> IVP3300BluetoothDirectService.iOS_ConnectWithUUID(Guid uuid)
        {
            // The same timing applies: the result is whatever IsConnected holds once
            // iOS_ConnectWithUUID returns.
            iOS_ConnectWithUUID(uuid);
            return Task.FromResult(IsConnected);
        }

        Task IVP3300BluetoothDirectService.Disconnect()
        {
            Disconnect();
            // Awaiting callers continue as soon as Disconnect returns.
            return Task.CompletedTask;
        }

        /// <summary>The service has no transaction start of its own: nothing starts.</summary>
        void IVP3300BluetoothDirectService.StartTransaction(CommandType type, double amount, int timeout)
        {
        }

        Task IVP3300BluetoothDirectService.CancelTransaction()
        {
            // Cancelling maps to the service's StopTransaction, and the returned task carries no
            // outcome of the stop.
            StopTransaction();
            return Task.CompletedTask;
        }

        Task IVP3300BluetoothDirectService.RequestPermission()
        {
            RequestPermissions();
            // The task completes once RequestPermissions returns and holds no grant result.
            return Task.CompletedTask;
        }
    }
}
