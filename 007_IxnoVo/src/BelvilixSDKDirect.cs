/*
 * Exports a destroy selector to Objective-C that hands teardown of the direct SDK object to
 * DestroyDirect.
 */
using BelviLix.Mobile.SDK.Common;
using IxnoVo;
using BelviLix.Common;
using BelviLix.Common.iOS.MobileSDKiOS;
using UIKit;
using Foundation;

[Register("BelvilixSDKDirect")]
[Preserve(AllMembers = true)]
public partial class BelvilixSDKDirect : NSObject
{
    [Export("destroy")]
    public void Destroy()
    {
        DestroyDirect();
    }
}
