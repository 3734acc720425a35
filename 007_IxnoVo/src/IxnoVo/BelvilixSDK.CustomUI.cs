using Autofac;
using BelviLix;
using BelviLix.Common;
using Foundation;

namespace IxnoVo
{
    /// <summary>
    /// The bridge that builds the SDK's custom UI for native code (BelvilixSDKCustomUI's internal
    /// constructor): its manager comes from the SDK's container, with the scan callback that posts
    /// each reader found to NSNotificationCenter.
    /// </summary>
    public partial class BelvilixSDK
    {
        [Export("customUI")]
        public static BelvilixSDKCustomUI CustomUI()
        {
            var scanCallback = new TypedParameter(typeof(ISDKBluetoothScanCallback), new BluetoothScanCallback());
            return new BelvilixSDKCustomUI(DIContainer.Instance.Resolve<ICustomUIManageriOS>(scanCallback));
        }
    }
}
