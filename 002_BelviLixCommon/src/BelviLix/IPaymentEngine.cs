using BelviLix.Domain.Args;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// Drives a payment device; status callbacks get the request id, a status text and a display
    /// color.
    /// </summary>
    public interface IPaymentEngine
    {
        /// <summary>
        /// Raised when the application itself cancels a running transaction.
        /// </summary>
        event Action OnApplicationTransactionCancellation;
        /// <summary>
        /// The transaction id ties the returned result and every status callback to one request.
        /// </summary>
        Task<ServiceResult<PETransaction>> StartSilentOutOfScope(
            Guid transactionId,
            CommandType command,
            IPaymentEngineTransactionArgs args,
            Action<Guid, string, Color> listenerDeviceStatus,
            Action<Guid, string, Color> listenerTransactionStatus
        );
        IPaymentEngineTransactionArgs PaymentEngineTransactionArgs { get; }
        IPaymentEngineDeviceArgs PaymentEngineDeviceArgs { get; }
        Task CancelTransaction();
        /// <summary>
        /// Device status and transaction status arrive through separate callbacks, so each can be
        /// shown separately.
        /// </summary>
        Task<ServiceResult> InitializeDevice(
            Guid requestId,
            IPaymentEngineDeviceArgs args,
            Action<Guid, string, Color> listenerDeviceStatus,
            Action<Guid, string, Color> listenerTransactionStatus
        );

        /// <summary>
        /// The SDK's calls (BelvilixPaymentEngineSDK): the vendor's terminal settings and request; their statuses and result
        /// go to the vendor's callbacks. Only the SDK's engine serves them; the app's engines take none.
        /// </summary>
        void InitializeDevice(ISDKPaymentEngineNamingSettings settings) { }
        void ProcessOutOfScope(ISDKPaymentEngineNamingSettings settings, ISDKPaymentEngineNamingRequest request) { }
    }
}
