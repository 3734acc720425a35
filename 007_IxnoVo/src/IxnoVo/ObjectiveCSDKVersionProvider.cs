using BelviLix.Mobile.SDK.Common;
using BelviLix.Mobile.iOS.SDK;

namespace IxnoVo
{
    /// <summary>
    /// Adds nothing, so reported versions come only from the iOS base provider.
    /// </summary>
    internal partial class ObjectiveCSDKVersionProvider : BaseiOSSDKVersionProvider
    {
    }
}
