/*
 * Runs a terminal request and turns the library's event-driven answer into an awaitable result.
 * SendAsync builds the request, stores the caller's id and listeners and a fresh completion source
 * in shared fields, then waits. The library's response handler, CancelTransaction or a command the
 * device can't run completes that source, and each of these also removes the library
 * subscriptions. Status events are forwarded to the stored listeners tagged with the stored id.
 * Because the id, listeners and source are single fields, they describe only the most recent
 * request.
 */
using System.Drawing;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using PaymentEngine;
using xCore.xGateway;

namespace BelviLix.Common
{
    /// <summary>
    /// The app's terminal half: a request goes to the network terminal through the PaymentEngine
    /// library's Exchange; the library's status texts go to the request's listeners (and the
    /// engine's own), and its response ends the request.
    /// </summary>
    public partial class ApplicationPaymentEngine
    {
        /// <summary>
        /// Completed by the response handler, CancelTransaction or SendAsync's can't-run branch; a
        /// null result means no response came, and TrySetResult ignores any later completion.
        /// </summary>
        TaskCompletionSource<xTransaction.Response> pendingResponse;
        /// <summary>
        /// Tags every forwarded status text; SendAsync sets it, so it names the latest request.
        /// </summary>
        Guid currentRequestId;
        /// <summary>
        /// The caller's callbacks for the current request, replaced on each SendAsync.
        /// </summary>
        Action<Guid, string, Color> deviceStatusListener;
        Action<Guid, string, Color> transactionStatusListener;

        /// <summary>
        /// StartSilentOutOfScope sets both to the same args object; InitializeDevice sets only the
        /// device args.
        /// </summary>
        public IPaymentEngineTransactionArgs PaymentEngineTransactionArgs { get; private set; }

        public IPaymentEngineDeviceArgs PaymentEngineDeviceArgs { get; private set; }

        /// <summary>
        /// The signed-in merchant's key.
        /// </summary>
        protected override async Task<string> xKey() => (await PrincipalService.GetPrincipalAsync())?.CurrentKey?.Key;

        /// <summary>
        /// Maps the gateway's result: only "A" is a success. Anything else, including the null
        /// response of a cancel, is a failure carrying the transaction built from the response and
        /// the gateway's error or, when there is none, the cancel message.
        /// </summary>
        public async Task<ServiceResult<PETransaction>> StartSilentOutOfScope(Guid transactionId, CommandType command, IPaymentEngineTransactionArgs args,
            Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus)
        {
            PaymentEngineTransactionArgs = args;
            PaymentEngineDeviceArgs = args;

            // The args serve as the device args too, so their device and IP address go on the
            // request.
            var response = await SendAsync(transactionId, ToEngineCommand(command), args, args.ChargeAmount, args.Tax, listenerDeviceStatus, listenerTransactionStatus);

            var transaction = ToTransaction(response, args.ChargeAmount);
            return response?.xResult == "A"
                ? ServiceResult<PETransaction>.Success(transaction)
                : ServiceResult<PETransaction>.Failure(transaction, response?.xError ?? TransactionCancelledMessaage);
        }

        /// <summary>
        /// The terminal answers an initialize request when it is there and paired.
        /// </summary>
        public async Task<ServiceResult> InitializeDevice(Guid requestId, IPaymentEngineDeviceArgs args,
            Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus)
        {
            PaymentEngineDeviceArgs = args;
            // Initialize carries no amount or tax, hence the zeros.
            var response = await SendAsync(requestId, EnumCommandType.Device_Initialize, args, 0, 0, listenerDeviceStatus, listenerTransactionStatus);
            // A null response and any non-approved result both report the device offline, with the
            // gateway's error when there is one.
            return response?.xResult == "A"
                ? ServiceResult.Success()
                : ServiceResult.Failure(CommonResults.DEVICE_IS_OFFLINE, response?.xError);
        }

        /// <summary>
        /// The running request ends as cancelled.
        /// </summary>
        public Task CancelTransaction()
        {
            // The cancel text goes through the engine's own status handler before the wait is
            // released with a null response.
            MyListener_TransactionStatus(TransactionCancelledMessaage, Color.Red);
            pendingResponse?.TrySetResult(null);
            // Drops the library subscriptions, so a late answer from the cancelled request is not
            // delivered.
            DeviceDisconnectAndCleanupDataSafe();
            return Task.CompletedTask;
        }

        async Task<xTransaction.Response> SendAsync(Guid requestId, EnumCommandType command, IPaymentEngineDeviceArgs device, double amount, double tax,
            Action<Guid, string, Color> listenerDeviceStatus, Action<Guid, string, Color> listenerTransactionStatus)
        {
            var request = new xTransaction.Request(command);
            // Settings come from a new default settings object before the per-request device,
            // address, amount and tax are set.
            ConfigureRequestSettings(ref request, new PaymentEngineSettings());
            request.xDevice = device?.Device;
            request.xIpAddress = device?.IPAddress;
            request.xAmount = amount;
            request.xTax = tax;

            currentRequestId = requestId;
            deviceStatusListener = listenerDeviceStatus;
            transactionStatusListener = listenerTransactionStatus;
            // RunContinuationsAsynchronously keeps the awaiting caller from resuming inside the
            // library event handler that completes the source.
            var response = new TaskCompletionSource<xTransaction.Response>(TaskCreationOptions.RunContinuationsAsynchronously);
            pendingResponse = response;

            Request = request;
            // A command the device can't run ends at once with a null response, after the
            // subscriptions are dropped.
            if (!Exchange.CommandCanRunOnDevice(request.CommandType))
            {
                DeviceDisconnectAndCleanupDataSafe();
                response.TrySetResult(null);
            }
            return await response.Task;
        }

        /// <summary>
        /// The engine listens to the library while its request runs.
        /// </summary>
        void PrepareDevice()
        {
            // Each handler added here is removed by DeviceDisconnectAndCleanupDataSafe, which
            // every completing path calls.
            Exchange.DeviceStatus += MyListener_DeviceStatus;
            Exchange.DeviceStatus += Exchange_DeviceStatus;
            Exchange.TransactionStatus += MyListener_TransactionStatus;
            Exchange.TransactionStatus += Exchange_TransactionStatus;
            Exchange.TransactionResponse += Exchange_TransactionResponse;
        }

        void DeviceDisconnectAndCleanupDataSafe()
        {
            Exchange.DeviceStatus -= MyListener_DeviceStatus;
            Exchange.DeviceStatus -= Exchange_DeviceStatus;
            Exchange.TransactionStatus -= MyListener_TransactionStatus;
            Exchange.TransactionStatus -= Exchange_TransactionStatus;
            Exchange.TransactionResponse -= Exchange_TransactionResponse;
        }

        /// <summary>
        /// The forwarders tag the library's status with the current request id; with no listener
        /// stored they do nothing.
        /// </summary>
        void Exchange_DeviceStatus(string message, Color color) => deviceStatusListener?.Invoke(currentRequestId, message, color);

        void Exchange_TransactionStatus(string message, Color color) => transactionStatusListener?.Invoke(currentRequestId, message, color);

        /// <summary>
        /// Unsubscribes first so no further events reach the finished request, then resumes the
        /// waiting SendAsync with the response.
        /// </summary>
        void Exchange_TransactionResponse(xTransaction.Response response)
        {
            DeviceDisconnectAndCleanupDataSafe();
            pendingResponse?.TrySetResult(response);
        }
    }

    /// <summary>
    /// The app and framework a request to the terminal names as its software.
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Both are read at call time; the framework text describes the runtime the app is running
        /// on.
        /// </summary>
        public static string ApplicationName => BelviLix.Data.ApplicationSettings.SoftwareName;

        public static string FrameworkName => System.Runtime.InteropServices.RuntimeInformation.FrameworkDescription;
    }

    /// <summary>
    /// A metric of the terminal's EMV status texts, for the merchant.
    /// </summary>
    public class MetricBuilder
    {
        readonly string text;

        MetricBuilder(string text) => this.text = text;

        /// <summary>
        /// For example, message "Card read" and merchant "M1" give "EMV M1: Card read".
        /// </summary>
        public static MetricBuilder EMV(string message, string merchantId) => new MetricBuilder($"EMV {merchantId}: {message}");

        public string Build() => text;
    }
}
