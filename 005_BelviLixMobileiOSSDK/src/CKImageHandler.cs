/*
 * Tints the native image view with CKImage.TintColor. Both the tint and the source mappings call
 * SetTint when a color is set, so the tint is applied again after the image source changes.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKImageHandler : ImageHandler
	{
		public static void MapSourceIOSSDK(CKImageHandler handler, CKImage image, Action<IElementHandler, IElement> previousSourceMapping)
		{
		}

		private static void MapCKImageHandlerTintColor(CKImageHandler handler, CKImage image)
		{
			if (image.TintColor == null)
			{
				return;
			}

			SetTint(handler, image);
		}

		private static void MapCKImageHandlerSource(CKImageHandler handler, CKImage image)
		{
			if (image.TintColor == null)
			{
				return;
			}

			SetTint(handler, image);
		}

		private static void SetTint(CKImageHandler handler, CKImage image)
		{
			// Returns without tinting when the virtual view is not a CKImage.
			if (!(handler.VirtualView is CKImage ckImage))
			{
				return;
			}

			handler.PlatformView.TintColor = image.TintColor.ToPlatform();
		}
	}
}
