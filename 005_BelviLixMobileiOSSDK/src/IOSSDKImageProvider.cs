/*
 * Maps an image file name to a UIImage; hosts supply one through Configurator.Init.
 */
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public interface IOSSDKImageProvider
    {
        UIImage ProvideImage(string filename);
    }
}
