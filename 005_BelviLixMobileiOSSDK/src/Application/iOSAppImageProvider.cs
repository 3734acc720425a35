/*
 * Loads images for the SDK from the app's main bundle by file name.
 */
using UIKit;
namespace BelviLix.Mobile.iOS.SDK.Application
{
    public class iOSAppImageProvider: IOSSDKImageProvider
    {
        public UIImage ProvideImage(string filename)
        {
            return UIImage.FromBundle(filename);
        }
    }
}
