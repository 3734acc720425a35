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
            return new BelvilixSDKCustomUI(CustomUIManager());
        }

        internal static ICustomUIManageriOS CustomUIManager()
        {
            var scanCallback = new TypedParameter(typeof(ISDKBluetoothScanCallback), new BluetoothScanCallback());
            return DIContainer.Instance.Resolve<ICustomUIManageriOS>(scanCallback);
        }
    }
}
