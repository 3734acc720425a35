using BelviLix.Mobile.SDK.Common;
using Foundation;

namespace BelviLix.Mobile.iOS.SDK;

public abstract partial class BaseiOSSDKVersionProvider : IVersionSupplier
{
    /// <inheritdoc/>
    public abstract NSBundle ProvideBundle();
}
