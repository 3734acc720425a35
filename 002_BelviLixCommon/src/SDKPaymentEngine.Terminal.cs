/*
 * Sends a payment request to a network terminal through the PaymentEngine library's Exchange, and
 * turns the library's events into awaited results and vendor callbacks. Every path first builds a
 * request with Configured. SendAsync then records the status listeners and a fresh pending
 * completion source, detaches old handlers, checks that the device can run the command, attaches
 * the three Exchange handlers and calls DoRequest. Exchange_TransactionResponse detaches the
 * handlers and completes the pending task with the terminal's answer, while CancelTransaction
 * completes it with null. The listener fields and pendingResponse hold only the latest request, so
 * a new send replaces the earlier one's listeners and pending result.
 */
using System.Drawing;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using PaymentEngine;
using xCore.xGateway;

namespace BelviLix.Common;

/// <summary>
/// The SDK's terminal half: a request goes to the network terminal through the PaymentEngine library's Exchange, under the
/// vendor's key and software names; the library's status texts go to the vendor's device and transaction status callbacks
/// (and the request's listeners), and the terminal's answer to the vendor's transaction callback and, as JSON, to its JSON
/// callback.
/// </summary>
public partial class SDKPaymentEngine
{
    /// <summary>
    /// Exchange_TransactionResponse completes this with the terminal's answer, and
    /// CancelTransaction completes it with null. Each SendAsync replaces it, so only the most
    /// recent request can be completed.
    /// </summary>
    TaskCompletionSource<xTransaction.Response> pendingResponse;
    /// <summary>
    /// These are the per-request status listeners that SendAsync sets. They are null on the
    /// vendor-callback paths (InitializeDevice with settings, and ProcessAsync), where only the
    /// vendor's callbacks hear the status texts.
    /// </summary>
    Action<string, Color> deviceStatusListener;
    Action<string, Color> transactionStatusListener;

    /// <summary>
    /// StartSilentOutOfScope stores its single args object here and also as
    /// PaymentEngineDeviceArgs; the Guid overload of InitializeDevice sets only the device args.
    /// </summary>
    public IPaymentEngineTransactionArgs PaymentEngineTransactionArgs { get; private set; }

    public IPaymentEngineDeviceArgs PaymentEngineDeviceArgs { get; private set; }

    protected override Task<string> xKey() => Task.FromResult(SDKConfiguration.Instance.xKey);

    protected override string xSoftwareName => SDKConfiguration.Instance.xSoftwareName;

    protected override string xVersion => SDKConfiguration.Instance.xVersion;

    /// <summary>
    /// The task is discarded, so the outcome of initializing reaches the vendor only through the
    /// device and transaction status callbacks.
    /// </summary>
    public void InitializeDevice(ISDKPaymentEngineNamingSettings settings)
        => _ = SendAsync(Configured(EnumCommandType.Device_Initialize, settings), null, null);

    public void ProcessOutOfScope(ISDKPaymentEngineNamingSettings settings, ISDKPaymentEngineNamingRequest request)
        => _ = ProcessAsync(settings, request);

    /// <summary>
    /// A null command name is converted as an empty string. A null response, which comes from a
    /// cancel or from a command the device can't run, becomes OnTransactionError with the cancel
    /// message. Otherwise the answer goes out as JSON first and then as a transaction built with
    /// the request's amount.
    /// </summary>
    async Task ProcessAsync(ISDKPaymentEngineNamingSettings settings, ISDKPaymentEngineNamingRequest request)
    {
        var engineRequest = Configured(ToEngineCommand(Commands.ConvertToType(request.Command ?? "")), settings);
        engineRequest.xAmount = request.Amount;
        engineRequest.xTax = request.Tax;
        engineRequest.xTip = request.Tip;
        engineRequest.EnableTipPrompt = request.TipPrompt;
        Log($"SDK terminal request {engineRequest.CommandType} {engineRequest.xAmount}");

        var response = await SendAsync(engineRequest, null, null);
        if (response == null)
        {
            TransactionCallback.OnTransactionError(TransactionCanceledMessage, null);
            return;
        }
        SendResponseAsJson(response);
        TransactionCallback.OnTransaction(ToTransaction(response, request.Amount));
    }

    /// <summary>
    /// The listeners are wrapped so that each status also carries transactionId. The call succeeds
    /// only when xResult is "A". Any other result fails, with the transaction built from the
    /// response and the terminal's xError. A null response also fails, falling back to the cancel
    /// message.
    /// </summary>
    public async Task<ServiceResult<PETransaction>> StartSilentOutOfScope(Guid transactionId, CommandType command, IPaymentEngineTransactionArgs args,
        Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus)
    {
        PaymentEngineTransactionArgs = args;
        PaymentEngineDeviceArgs = args;
        var request = Configured(ToEngineCommand(command), new PaymentEngineRequestSettingsNamingEnsurer());
        request.xDevice = args.Device;
        request.xIpAddress = args.IPAddress;
        request.xAmount = args.ChargeAmount;
        request.xTax = args.Tax;

        var response = await SendAsync(request, (m, c) => listenerDeviceStatus?.Invoke(transactionId, m, c), (m, c) => listenerTransactionStatus?.Invoke(transactionId, m, c));
        var transaction = ToTransaction(response, args.ChargeAmount);
        return response?.xResult == "A"
            ? ServiceResult<PETransaction>.Success(transaction)
            : ServiceResult<PETransaction>.Failure(transaction, response?.xError ?? TransactionCanceledMessage);
    }

    /// <summary>
    /// A result other than "A", or no response at all, is reported as DEVICE_IS_OFFLINE. The error
    /// text is the terminal's xError, or null when nothing came back.
    /// </summary>
    public async Task<ServiceResult> InitializeDevice(Guid requestId, IPaymentEngineDeviceArgs args,
        Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus)
    {
        PaymentEngineDeviceArgs = args;
        var request = Configured(EnumCommandType.Device_Initialize, new PaymentEngineRequestSettingsNamingEnsurer());
        request.xDevice = args.Device;
        request.xIpAddress = args.IPAddress;
        var response = await SendAsync(request, (m, c) => listenerDeviceStatus?.Invoke(requestId, m, c), (m, c) => listenerTransactionStatus?.Invoke(requestId, m, c));
        return response?.xResult == "A" ? ServiceResult.Success() : ServiceResult.Failure(CommonResults.DEVICE_IS_OFFLINE, response?.xError);
    }

    /// <summary>The running request ends as cancelled.</summary>
    public Task CancelTransaction()
    {
        // The order matters. First the status callbacks and the current listener hear the cancel
        // message. Next the application's cancellation hook runs. Then the handlers are detached,
        // so a late terminal answer is ignored. Last, the awaiting SendAsync resumes with null;
        // TrySetResult does nothing if the answer already arrived.
        Exchange_TransactionStatus(TransactionCanceledMessage, Color.Red);
        OnApplicationTransactionCancellation?.Invoke();
        StopListening();
        pendingResponse?.TrySetResult(null);
        return Task.CompletedTask;
    }

    xTransaction.Request Configured(EnumCommandType command, ISDKPaymentEngineNamingSettings settings)
    {
        var request = new xTransaction.Request(command);
        ConfigureRequestSettings(ref request, settings);
        return request;
    }

    async Task<xTransaction.Response> SendAsync(xTransaction.Request request, Action<string, Color> deviceStatus, Action<string, Color> transactionStatus)
    {
        deviceStatusListener = deviceStatus;
        transactionStatusListener = transactionStatus;
        // RunContinuationsAsynchronously keeps the awaiting caller from running inside the
        // Exchange event or the CancelTransaction call that completes this source.
        var response = new TaskCompletionSource<xTransaction.Response>(TaskCreationOptions.RunContinuationsAsynchronously);
        pendingResponse = response;
        Request = request;

        // Detaching first keeps handlers from stacking up: removing a handler that isn't attached
        // is harmless, and each send then adds exactly one of each.
        StopListening();
        // If the device can't run the command, nothing is sent and the method returns null, which
        // callers treat as a cancel or a failure.
        if (!Exchange.CommandCanRunOnDevice(request.CommandType))
            return null;
        Exchange.Transaction = request;
        Exchange.DeviceStatus += Exchange_DeviceStatus;
        Exchange.TransactionStatus += Exchange_TransactionStatus;
        Exchange.TransactionResponse += Exchange_TransactionResponse;
        Exchange.DoRequest();
        return await response.Task;
    }

    void StopListening()
    {
        Exchange.DeviceStatus -= Exchange_DeviceStatus;
        Exchange.TransactionStatus -= Exchange_TransactionStatus;
        Exchange.TransactionResponse -= Exchange_TransactionResponse;
    }

    void Exchange_DeviceStatus(string message, Color color)
    {
        MyListener_DeviceStatus(message, color);
        DeviceStatusCallback?.OnDeviceStatus(message);
        deviceStatusListener?.Invoke(message, color);
    }

    void Exchange_TransactionStatus(string message, Color color)
    {
        MyListener_TransactionStatus(message, color);
        TransactionStatusCallback?.OnTransactionStatus(message);
        transactionStatusListener?.Invoke(message, color);
    }

    void Exchange_TransactionResponse(xTransaction.Response response)
    {
        // Detaching before completing keeps any further events from this exchange away from the
        // next request's listeners.
        StopListening();
        pendingResponse?.TrySetResult(response);
    }

    /// <summary>Android's terminal-app connection (AIDL): none on this platform, so its listener, if any, is told to close it.</summary>
    Task<bool> DisconnectAIDL()
    {
        Exchange.MyListener?.AIDLDisconnect?.Invoke(Exchange.MyActivity, Exchange.ProgressDialog);
        return Task.FromResult(true);
    }
}
