using BelviLix.Mobile.Common.SDK;
using Foundation;

namespace BelviLix.Mobile.iOS.SDK;

public abstract class BaseiOSSDKVersionProvider : IVersionSupplier
{
    /// <inheritdoc/>
    public abstract NSBundle ProvideBundle();
}
