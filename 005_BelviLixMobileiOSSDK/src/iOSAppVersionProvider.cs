/*
 * Hands the running app's main NSBundle to the base provider.
 */
using BelviLix.Mobile.Common.SDK;
using Foundation;

namespace BelviLix.Mobile.iOS.SDK;

public class iOSAppVersionProvider: BaseiOSSDKVersionProvider
{
    /// <inheritdoc/>
    public override NSBundle ProvideBundle() {
        return NSBundle.MainBundle;
    }
}
