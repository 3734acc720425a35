using Foundation;

namespace IxnoVo
{
    internal partial class ObjectiveCSDKVersionProvider
    {
        /// <summary>The SDK's own bundle, whose version is the SDK's.</summary>
        public override NSBundle ProvideBundle() => BundleExtension.GetBundle();
    }
}
