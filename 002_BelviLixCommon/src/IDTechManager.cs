/*
 * Abstract base for a card-reader manager that sits over an IIDTechService and an ILogger and
 * reports the reader's activity to callers as events: EMV and MSR card data, transaction starting,
 * stopping, start and cancellation, card insertion, connection changes and messages. Each public
 * event is declared with explicit add and remove accessors and has a private delegate field of the
 * same type. Four optional Lazy providers come in through the constructor; their names cover a
 * Bluetooth connect timeout and stopping a transaction on disconnect, on EMV data and on MSR data.
 * Private handlers take the service's error codes and connection state, and subclasses must supply
 * ExecuteCardReaderSubscription and Log.
 */
using LocalEnums.Pax;
using System;
using System.Runtime.CompilerServices;
using xCore;

namespace BelviLix.Common;


public abstract class IDTechManager : IIDTechManager, IDisposable
{
    #region Private Variables

    /// <summary>
    /// True when successfully connected to device, otherwise false.
    /// </summary>
    public bool IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    private bool initialized;

    /// <summary>
    /// Because the accessors are explicit, the event name cannot be invoked even inside this class;
    /// raising it needs a separately held delegate, and onEmvData below has the matching type.
    /// </summary>
    public event Action<EmvCardReaderEventArgs> OnEmvData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action<MsrCardReaderEventArgs> OnMsrData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnTransactionStarting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnTransactionStopping
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnTransactionStart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnTransactionCancelled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnCardInserted
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnConnecting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnConnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    public event Action OnDisconnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove {  }
    }

    /// <summary>
    /// Carries IDTechManagerMessage values; RaiseOnMessage takes the same type and is protected, so
    /// subclasses can reach it.
    /// </summary>
    public event Action<IDTechManagerMessage> OnMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove { }
    }

    #endregion

    #region Properties

    /// <summary>
    /// These get-only auto-properties have their own storage, separate from the private readonly
    /// fields of similar name further down, and can be assigned only in the constructor.
    /// </summary>
    public Lazy<IIDTechMaybeBluetoothConnectTimeout> MaybeTimeoutProviderLazy { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public Lazy<IIDTechMaybeStopTransactionOnDisconnect> MaybeStopTransactionOnDisconnectLazy { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public Lazy<IIDTechMaybeStopTransactionOnEmvData> MaybeStopTransactionOnEmvDataLazy { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public Lazy<IIDTechMaybeStopTransactionOnMSRData> MaybeStopTransactionOnMsrDataLazy { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    #endregion

    #region Private Methods

    /// <summary>
    /// Every parameter after logger is optional and defaults to null, so a subclass that passes
    /// just service and logger, as IDTechUSBManager does, leaves all four Lazy providers null, and
    /// code reading them has to allow for that.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IDTechManager(IIDTechService vp3300Service, ILogger logger, Lazy<IIDTechMaybeBluetoothConnectTimeout> maybeTimeoutProviderLazy = null, Lazy<IIDTechMaybeStopTransactionOnDisconnect> stopOnDisconnectLazy = null, Lazy<IIDTechMaybeStopTransactionOnEmvData> _maybeStopTransactionOnEmvDataLazy = null, Lazy<IIDTechMaybeStopTransactionOnMSRData> _maybeStopTransactionOnMSRDataLazy = null) { }

    /// <summary>
    /// Being async void, this returns to the caller at its first await with no Task to await or
    /// observe, and an exception escaping it is raised on the synchronization context rather than
    /// at the call site.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public async void StopTransaction() { }

    /// <summary>
    /// Same async void shape as StopTransaction, so the caller gets no Task telling it when the
    /// start has finished or failed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public async void StartTransaction(CommandType type, double amount, int timeout, IIDTechStartTransactionMethod method) { }
    /// <summary>
    /// Protected so subclasses can use it; readonly, so it can be assigned only during
    /// construction.
    /// </summary>
    protected readonly ILogger Logger;
    /// <summary>
    /// Private, so subclasses cannot reach it; IDTechUSBManager keeps its own typed reference to
    /// the same service for that reason.
    /// </summary>
    private readonly IIDTechService VP3300Service;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CardInserted_Handler() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TransactionStopped_Handler() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TransactionStarted_Handler() { }

    /// <summary>
    /// When caller is omitted, C# fills it with the name of the calling member, so callers normally
    /// pass only the message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void RaiseOnMessage(IDTechManagerMessage message, [CallerMemberName] string caller = null) { }

    private Action<EmvCardReaderEventArgs> onEmvData;
    private Action<MsrCardReaderEventArgs> onMsrData;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TransactionStarting_Handler() { }

    private Action onTransactionStarting;
    private Action onTransactionStopping;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TransactionStopping_Handler() { }

    private Action onTransactionStart;
    private Action onTransactionCancelled;
    private Action onCardInserted;
    private Action onConnecting;
    private Action onConnected;
    private Action onDisconnected;
    private Action<IDTechManagerMessage> onMessage;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CardReaderSubscription(bool subscribe) { }

    /// <summary>
    /// Each of the four error handlers takes its own error-code type: connect, stop transaction,
    /// start transaction and card reading.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConnectError_Handler(IDTechConnectErrorCode code) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StopTransactionError_Handler(IDTechStopTransactionErrorCode code) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartTransactionError_Handler(IDTechStartTransactionErrorCode code) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CardReadingError_Handler(IDTechCardReadingErrorCode code) { }

    /// <summary>
    /// Takes the same IDTechConnectionState type as IDTechUSBManager's UsbDetached_Handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConnectionEvent_Handler(IDTechConnectionState state) { }
    /// <summary>
    /// Readonly and possibly null, since the matching constructor parameters default to null.
    /// </summary>
    private readonly Lazy<IIDTechMaybeBluetoothConnectTimeout> maybeTimeoutProviderLazy;
    private readonly Lazy<IIDTechMaybeStopTransactionOnDisconnect> maybeStopTransactionOnDisconnectLazy;
    private readonly Lazy<IIDTechMaybeStopTransactionOnEmvData> maybeStopTransactionOnEmvDataLazy;
    private readonly Lazy<IIDTechMaybeStopTransactionOnMSRData> maybeStopTransactionOnMsrDataLazy;

    /// <summary>
    /// Uses the standard sender-plus-args handler shape, unlike the Action-typed handlers above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CardReaderServiceErrorEventHandler(object sender, OnErrorArgs args) { }

    /// <summary>
    /// Receives EmvCardReaderEventArgs, the same argument type that OnEmvData publishes;
    /// MsrCardReadHandler below pairs with OnMsrData in the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EmvCardReadHandler(object sender, EmvCardReaderEventArgs args) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MsrCardReadHandler(object sender, MsrCardReaderEventArgs args) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckEnableLogging() { }

    #endregion

    #region Cleanup

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() { }

    #endregion

    /// <summary>
    /// Public and abstract, so each concrete manager, such as IDTechUSBManager, provides its own
    /// implementation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract void ExecuteCardReaderSubscription(bool subscribe);

    /// <summary>
    /// Protected and abstract: each subclass decides where log text goes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void Log(string message);
}
