namespace BelviLix.Common
{
    /// <summary>Base of the iOS platform services the SDK is started with (the Objective-C facade's one, ObjectiveCSDKiOSServices).</summary>
    public abstract class SDKiOSServices
    {
    }
}
