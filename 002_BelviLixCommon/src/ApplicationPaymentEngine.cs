/*
 * Drives a payment transaction on an attached card device and relays the device's status text to
 * the app. Assigning the private Request property resets the device, stores the new transaction on
 * Exchange and prepares the device. It then runs the request when the command type is allowed.
 * Device and transaction status messages arrive through the two listener handlers. These pass each
 * message to the one callback last subscribed, to the optional platform logger and, when principal
 * details exist, to an EMV metric keyed by the MID. DeepLinkConfiguration keeps a process-wide key
 * set through SetPrincipal.
 */
using PaymentEngine;
using System.Drawing;
using System.Text.Json;
using xCore.xGateway;

namespace BelviLix.Common
{
    public partial class ApplicationPaymentEngine : BasePaymentEngine, IPaymentEngine
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        Action<string> _onDeviceStatus;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        Action<string> _onTransactionStatus;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        Action _onTransactionCancellation;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly IGatewayMetadataService _gatewayMetadataService;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly Domain.Services.IPrincipalService _principalService;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ILogger _logger;

        private const string TransactionCancelledMessaage = "Transaction canceled";

        public void AIDLDisconnect()
        {
            // The null-forgiving operators assume the listener, its disconnect delegate, the
            // activity and the progress dialog were all set on Exchange beforehand; if any of them
            // is null this call throws.
            Exchange.MyListener!.AIDLDisconnect!(
                Exchange.MyActivity!,
                Exchange.ProgressDialog!);
        }

        public void SetAdditionalLogger(Action<string> additionalPlatformLogger)
        {
            Exchange.AdditionalPlatformLogger = additionalPlatformLogger;
        }

        public event Action<string> MaybeDeviceStatus
        {
            // Each subscription replaces the stored handler instead of adding to it, and removing
            // a handler has no effect, so only the most recent subscriber is ever called.
            add => _onDeviceStatus = value;
            remove { }
        }

        public event Action<string> MaybeTransactionStatus
        {
            add => _onTransactionStatus = value;
            remove { }
        }

        public event Action OnApplicationTransactionCancellation
        {
            add => _onTransactionCancellation = value;
            remove { }
        }

        public ApplicationPaymentEngine(Domain.Services.IPrincipalService principalService, ILogger logger, IGatewayMetadataService gatewayMetadataService)
        {
            _gatewayMetadataService = gatewayMetadataService;
            _principalService = principalService;
            _logger = logger;
        }

        private IGatewayMetadataService GatewayMetadataService => _gatewayMetadataService;

        private Domain.Services.IPrincipalService PrincipalService => _principalService;

        private ILogger Logger => _logger;


        /// <summary>
        /// With ApplicationName "Shop" and FrameworkName "net8" this yields "Shop/net8", which
        /// ConfigureRequestSettings copies into the request's SoftwareName.
        /// </summary>
        protected override string xSoftwareName => $"{Configuration.ApplicationName}/{Configuration.FrameworkName}";

        protected override string xVersion => "Transaction";

        private xTransaction.Request Request
        {
            set
            {

                // The previous device session is cleaned up before the new transaction is stored,
                // and the device is prepared afterwards; the request is sent only when Exchange
                // reports the command type can run on the device, otherwise it stays stored but is
                // not run.
                DeviceDisconnectAndCleanupDataSafe();
                Exchange.Transaction = value;
                PrepareDevice();

                if (Exchange.CommandCanRunOnDevice(value.CommandType))
                {
                    Exchange.DoRequest();
                }
            }
        }

        private void MyListener_DeviceStatus(string message, Color ignore)
        {
            _onDeviceStatus?.Invoke(message);

            Exchange.AdditionalPlatformLogger?.Invoke($"MyListener_DeviceStatus - {message}");

            // The metric needs the MID, so it is skipped while no principal is known.
            if (PrincipalService.PrincipalDetails != null)
            {
                Logger.LogMetric(MetricBuilder
                    .EMV(message, PrincipalService.PrincipalDetails.MID)
                    .Build());
            }
        }

        private void MyListener_TransactionStatus(string message, Color ignore)
        {
            if (message == null)
                return;

            // This is an exact, case-sensitive match, so "Transaction Canceled" would not trigger
            // it; the cancellation callback fires before the status text itself is forwarded.
            if (message.Equals(TransactionCancelledMessaage, StringComparison.Ordinal))
                _onTransactionCancellation?.Invoke();

            _onTransactionStatus?.Invoke(message);

            if (PrincipalService.PrincipalDetails != null)
            {
                Logger.LogMetric(MetricBuilder
                    .EMV(message, PrincipalService.PrincipalDetails.MID)
                    .Build());
            }
        }
    }

    public static class DeepLinkConfiguration
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string _xKey;

        /// <summary>
        /// The setter is private, so SetPrincipal is the only way to change the key; it stays null
        /// until then and is shared by all callers in the process.
        /// </summary>
        public static string xKey { get { return _xKey; } private set { _xKey = value; } }

        public static void SetPrincipal(string xKey)
        {
            DeepLinkConfiguration.xKey = xKey;
        }
    }
}
