using Autofac;
using BelviLix;
using BelviLix.Common;
using Foundation;

namespace IxnoVo
{
    public partial class BelvilixPaymentEngineSDK
    {
        /// <summary>
        /// The payment-engine SDK over the SDK's terminal engine: the terminal's device status, transaction status and
        /// answer reach the vendor app through the SDK's callback adapters (notifications). BelvilixSDK.Init runs first.
        /// </summary>
        [Export("init")]
        public BelvilixPaymentEngineSDK()
            : this(new SDKPaymentEngine(new DeviceStatusCallback(), new TransactionStatusCallback(), new TransactionCallback(),
                                        DIContainer.Instance.Resolve<ILogger>(), DIContainer.Instance.Resolve<IGatewayMetadataService>()))
        {
        }
    }
}
