/*
 * Resolves an image by file name from the bundle that BundleExtension returns, for the SDK's iOS
 * image provider interface. It first calls UIImage.FromBundle with a null trait collection, then
 * again with a null image configuration. Each attempt returns at once on a non-null image, while a
 * null result or an exception is logged and leads on to the next attempt. When both fail, it
 * throws ArgumentException with a message that lists the two lookups and the file name.
 */
using BelviLix.Mobile.iOS.SDK;
using System;
using System.Text;
using UIKit;

namespace IxnoVo
{
    class ObjectiveCSDKImageProvider : IOSSDKImageProvider
    {
        public UIImage ProvideImage(string filename)
        {
            Logger.Instance.LogMessage("Calling from ObjectiveCSDKImageProvider, resolving image - " + filename);
            // Called outside the try blocks, so a missing bundle throws its ArgumentException
            // straight to the caller instead of being logged as a failed lookup.
            var bundle = BundleExtension.GetBundle();

            try
            {
                Logger.Instance.LogMessage("Resolving from Bundle, using 'trait collection'");
                // The cast selects the trait-collection overload of FromBundle, since a bare null
                // would match more than one overload.
                var img = UIImage.FromBundle(filename, bundle, (UITraitCollection)null);

                Logger.Instance.LogMessage("Resolved 'trait collection' UIImage is: " + (img == null ? "is null" : "is not null"));

                if (img != null)
                {
                    Logger.Instance.LogMessage("Returning UIImage found by using 'trait collection'");
                    return img;
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogMessage("Resolving using 'trait collection' ended up in error");
                Logger.Instance.LogMessage("Error message: " + ex.Message);
            }

            try
            {
                Logger.Instance.LogMessage("Resolving from Bundle, using 'configuration'");
                // Second attempt, through the configuration overload; it is reached only when the
                // first returned null or threw.
                var img = UIImage.FromBundle(filename, bundle, (UIImageConfiguration)null);

                Logger.Instance.LogMessage("Resolved 'configuration' UIImage is: " + (img == null ? "is null" : "is not null"));

                if (img != null)
                {
                    Logger.Instance.LogMessage("Returning UIImage found by using 'configuration'");
                    return img;
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogMessage("Resolving using 'configuration' ended up in error");
                Logger.Instance.LogMessage("Error message: " + ex.Message);
            }

            // we will throw the exception at this point, with a strong message
            var sb = new StringBuilder();
            // Reaching here means neither lookup produced an image; the message carries the file
            // name so the failing asset can be identified.
            sb.AppendLine("Method (ProvideImage) in class (ObjectiveCSDKImageProvider) could not find an UIImage object.");
            sb.AppendLine("Used methods were:");
            sb.AppendLine("1. UIImage.FromBundle(filename, bundle, traitCollection)");
            sb.AppendLine("2. UIImage.FromBundle(filename, bundle, configuration)");
            sb.AppendLine();
            sb.AppendLine("Arguments: filename - " + filename);
            sb.AppendLine("User should provide iOS version to further reproduce the issue");
            sb.AppendLine("Check '--minimum-deployment-target' value passed to the ACTool MSBuild tool");

            throw new ArgumentException(sb.ToString());
        }
    }
}
