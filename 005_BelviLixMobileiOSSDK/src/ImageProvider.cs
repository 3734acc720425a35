/*
 * Turns an image path into a UIImage through an externally registered IOSSDKImageProvider, and
 * wraps images in fixed-size UIControls that can be tinted and tapped. The external provider and
 * the logger are looked up on first use and kept in static fields from then on. The four public
 * sizing methods all funnel into one builder, which fetches the image through ProvideImage, so
 * every lookup is logged as found or missing.
 */
using System;
using BelviLix.Common;
using CoreGraphics;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class ImageProvider
    {
        private static ILogger _logger;
        private static ILogger Logger
        {
            get
            {
                if (_logger == null) _logger = SDK.Logger.Create();
                return _logger;
            }
        }

        private static IOSSDKImageProvider _externalImageProvider;
        /// <summary>
        /// If resolving from the DI container throws, the error is logged and rethrown and the
        /// field stays null, so the next access tries to resolve again.
        /// </summary>
        private static IOSSDKImageProvider ExternalImageProvider
        {
            get
            {
                if (_externalImageProvider == null)
                {
                    try
                    {
                        _externalImageProvider = DIContainer.Instance.Resolve<IOSSDKImageProvider>();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogMessage($"ImageProvider exception - " + ex.Message);
                        Logger.LogMessage($"Check if implementing type for IOSSDKImageProvider is registered in the DI container for both SDK and App modes");
                        throw ex;
                    }
                }

                return _externalImageProvider;
            }
        }

        /// <summary>
        /// Returns a UIImage
        /// </summary>
        /// <param name="filePath">fileName/FileName.png</param>
        /// <returns></returns>
        public static UIImage ProvideImage(string filePath)
        {
            // The result may be null; the caller then receives null, and only a log line records
            // the miss, with a blank path shown as unknown.
            var uiImage = ExternalImageProvider.ProvideImage(filePath);

            if (uiImage == null)
            {
                Logger.LogMessage($"Unable to retrieve image with file name [{(!string.IsNullOrWhiteSpace(filePath) ? filePath : "unknown")}], in context of [sdk]");
            }
            else
            {
                Logger.LogMessage($"Found an UIImage for path '{filePath}'");
            }

            return uiImage;
        }

        /// <summary>
        /// Declared as returning UIView, but it returns the same UIControl as the other methods,
        /// with no tint and no click handler.
        /// </summary>
        public static UIView ProvideImage(string filePath, int _width, int _height)
        {
            return InternalProvideClickableTintableImage(filePath, null, _width, _height, null);
        }

        public static UIControl ProvideClickableImage(string filePath, int _width, int _height, EventHandler clickHandler)
        {
            return InternalProvideClickableTintableImage(filePath, null, _width, _height, clickHandler);
        }

        public static UIControl ProvideTintableImage(string filePath, UIColor tintColor, int _width, int _height)
        {
            return InternalProvideClickableTintableImage(filePath, tintColor, _width, _height, null);
        }

        public static UIControl ProvideClickableTintableImage(string filePath, UIColor tintColor, int _width, int _height, EventHandler clickHandler)
        {
            return InternalProvideClickableTintableImage(filePath, tintColor, _width, _height, clickHandler);
        }

        /// <summary>
        /// Puts a UIImageView and its UIControl container in the same frame at the origin, width by
        /// height, with aspect-fit scaling so the image keeps its proportions inside it. A missing
        /// image leaves an empty control of that size.
        /// </summary>
        private static UIControl InternalProvideClickableTintableImage(string filePath, UIColor tintColor, int _width, int _height, EventHandler clickHandler)
        {
            var uiImage = ProvideImage(filePath);
            var viewFrame = new CGRect(0, 0, _width, _height);

            var imageView = new UIImageView();
            if (tintColor != null)
            {
                // Template rendering draws the image's shape in tintColor and ignores its own
                // colours; the null-conditional keeps a missing image as null.
                imageView.Image = uiImage?.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
                imageView.TintColor = tintColor;
            }
            else
            {
                imageView.Image = uiImage;
            }
            imageView.ContentMode = UIViewContentMode.ScaleAspectFit;
            imageView.Frame = viewFrame;

            var viewWithImage = new UIControl();
            viewWithImage.Frame = viewFrame;
            viewWithImage.Add(imageView);

            if (clickHandler != null)
            {
                viewWithImage.AddTarget(new EventHandler(delegate (object sender, EventArgs args)
                {
                    // The handler is invoked with a null sender and null arguments, not with the
                    // control.
                    clickHandler(null, null);
                }), UIControlEvent.TouchUpInside);
            }

            return viewWithImage;
        }
    }
}
