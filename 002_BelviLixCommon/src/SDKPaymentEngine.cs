/*
 * Sets up the core of SDKPaymentEngine, a BasePaymentEngine that takes its callbacks, logger and
 * gateway metadata service through the constructor and keeps them in read-only fields. Status text
 * from the payment engine arrives through the two MyListener methods, which drop the color and
 * raise MaybeDeviceStatus or MaybeTransactionStatus. Optional platform logging is wired through
 * SetAdditionalLogger. Finished EMV responses are wrapped as ExternalSDKPaymentEngineJSONResponse
 * and passed to the optional JSON callback. PaymentEngineRequestSettingsNamingEnsurer maps the SDK
 * settings interface onto the engine's settings class.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.SDK;
using PaymentEngine;
using System.Runtime.CompilerServices;
using System.Text.Json;
using ModPaymentEngine = PaymentEngine.modPaymentEngine;
using xCore;

namespace BelviLix.Common;

/// <summary>
/// A write-only adapter. Each explicit interface setter stores its value in the inherited
/// PaymentEngineSettings member of the same name, so code holding only
/// ISDKPaymentEngineNamingSettings can still fill in the engine settings.
/// </summary>
internal class PaymentEngineRequestSettingsNamingEnsurer
    : ModPaymentEngine.PaymentEngineSettings
        , ISDKPaymentEngineNamingSettings
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PaymentEngineRequestSettingsNamingEnsurer()
    {
        
    }

    string ISDKPaymentEngineNamingSettings.Device_IP_Port { [MethodImpl(MethodImplOptions.NoInlining)] set => Device_IP_Port = value; }

    string ISDKPaymentEngineNamingSettings.Device_IP_Address { [MethodImpl(MethodImplOptions.NoInlining)] set => Device_IP_Address = value; }

    string ISDKPaymentEngineNamingSettings.Device_Name { [MethodImpl(MethodImplOptions.NoInlining)] set => Device_Name = value; }

    int ISDKPaymentEngineNamingSettings.Device_Timeout { [MethodImpl(MethodImplOptions.NoInlining)] set => Device_Timeout = value; }
}

public partial class SDKPaymentEngine
    : BasePaymentEngine
        , IPaymentEngine
{
    private Action<string> _additionalPlatformLogger;
    private readonly ISDKDeviceStatusCallback DeviceStatusCallback;
    private readonly ISDKTransactionStatusCallback TransactionStatusCallback;
    private readonly ISDKTransactionCallback TransactionCallback;
    private readonly ISDKPaymentEngineJSONCallback Maybe_PaymentEngineJSONCallback;
    private const string TransactionCanceledMessage = "Transaction canceled";
    private readonly ILogger Logger;
    private readonly IGatewayMetadataService GatewayMetadataService;

    /// <summary>
    /// CallerMemberName fills callingMethod with the caller's name. A call from DisconnectAIDL, for
    /// example, is logged under DisconnectAIDL at Info level in the PaymentEngine category.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Log(string message, [CallerMemberName] string callingMethod = "")
    {
        Logger.Log(LogCategory.PaymentEngine, LogLevel.Info, $"{message}", callingMethod: callingMethod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAdditionalLogger(Action<string> additionalPlatformLogger)
    {
        _additionalPlatformLogger = additionalPlatformLogger;
    }

    /// <summary>
    /// Ignores the engine log level and prefixes the text, so the message ready reaches the
    /// platform logger as PaymentEngine: ready. Nothing is logged until SetAdditionalLogger has
    /// stored a delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AdditionalLogger(xCore.LogLevel ignored, string paymentEngineMessage)
    {
        _additionalPlatformLogger?.Invoke($"PaymentEngine: {paymentEngineMessage}");
    }
    
    public event Action<string> MaybeDeviceStatus;
    public event Action<string> MaybeTransactionStatus;
    public event Action OnApplicationTransactionCancellation;

    private PaymentEngine.xTransaction.Request Request { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SDKPaymentEngine(
        ISDKDeviceStatusCallback deviceStatusCallback,
        ISDKTransactionStatusCallback transactionStatusCallback,
        ISDKTransactionCallback transactionCallback,
        ILogger logger,
        IGatewayMetadataService gatewayMetadataService,
        ISDKPaymentEngineJSONCallback paymentEngineJSONCallback = null
        )
    {
        DeviceStatusCallback = deviceStatusCallback;
        TransactionStatusCallback = transactionStatusCallback;
        TransactionCallback = transactionCallback;
        Maybe_PaymentEngineJSONCallback = paymentEngineJSONCallback;
        Logger = logger;
        GatewayMetadataService = gatewayMetadataService;
    }

    /// <summary>
    /// Drops the color argument. With no subscribers to MaybeDeviceStatus, the message is
    /// discarded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MyListener_DeviceStatus(string message, System.Drawing.Color ignore)
    {
        MaybeDeviceStatus?.Invoke(message);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MyListener_TransactionStatus(string message, System.Drawing.Color ignore)
    {
        MaybeTransactionStatus?.Invoke(message);
    }

    /// <summary>
    /// Clears the transaction status with an empty message, then starts DisconnectAIDL on the
    /// thread pool without awaiting it. This method returns before the connection is closed, so
    /// callers learn the outcome only from device status messages.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AIDLDisconnect()
    {
        MyListener_TransactionStatus("", System.Drawing.Color.Black);

        Task.Run(async ()=>await DisconnectAIDL());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendResponseAsJson(PaymentEngine.xTransaction.Response theirResponse)
    {
        // When no JSON callback was passed to the constructor, no response object is built or
        // sent.
        Maybe_PaymentEngineJSONCallback?.OnEmvTransactionDone(new ExternalSDKPaymentEngineJSONResponse(theirResponse));
    }
}
