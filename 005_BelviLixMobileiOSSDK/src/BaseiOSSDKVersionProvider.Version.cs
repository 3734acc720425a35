using Foundation;

namespace BelviLix.Mobile.iOS.SDK;

public abstract partial class BaseiOSSDKVersionProvider
{
    /// <summary>The version the provided bundle states (CFBundleShortVersionString, e.g. "2.5.1").</summary>
    public System.Version Version() => System.Version.Parse(ProvideBundle().InfoDictionary["CFBundleShortVersionString"].ToString());
}
