/*
 * Adds a tap recognizer to a CKTouchFrame's native view and raises the element's OnClickEnd with a
 * position worked out from the tap. The tap's location inside the frame is subtracted from its
 * location in the window, which gives the frame's own origin in window coordinates. From Y it then
 * removes the status and navigation bar heights and the summed Y offsets of the element's
 * ancestors.
 */
using System;
using BelviLix.Mobile.iOS.SDK;
using CoreGraphics;
using Foundation;
using SignaturePad.Forms;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKTouchFrameRenderer : FrameRenderer
	{
		CKTouchFrame touchFrame;
		UIView nativeFrame;

		public CKTouchFrameRenderer()
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				touchFrame = e.NewElement as CKTouchFrame;

				nativeFrame = GetControl();
				
				nativeFrame.UserInteractionEnabled = true;
				UITapGestureRecognizer tapRecognizer = new UITapGestureRecognizer(TapHandler);
				nativeFrame.AddGestureRecognizer(tapRecognizer);
			}
		}
		
		public void TapHandler(UITapGestureRecognizer recognizer)
		{
			CGPoint touchLocation = recognizer.LocationInView(null);
			CGPoint locationInView = recognizer.LocationInView(nativeFrame);

			var statusAndNaviBarHeight = GetStatusBarAndNavigationBarHeight();

			// Example: a tap at window (100, 300) and view (20, 40) gives ClickX 80 and, before
			// the Y subtractions, 260.
			var args = new CKTouchFrameEventArgs
			{
				ClickX = (float)(touchLocation.X - locationInView.X),
				ClickY = (float)(touchLocation.Y - locationInView.Y - statusAndNaviBarHeight - GetYOfElementInScreen(touchFrame))
			};

			touchFrame?.OnClickEnd?.Invoke(null, args);
		}

		/// <summary>
		/// Summing starts at the parent, so the element's own Y is left out; a parentless element
		/// gives 0.
		/// </summary>
		public float GetYOfElementInScreen(VisualElement visualElement)
		{
			double y = 0;
			if (visualElement.Parent is VisualElement visual)
			{
				do
				{
					y += visual.Y;
					visual = visual.Parent as VisualElement;
				} while (visual != null);
			}
			return (float)y;
		}

		nfloat GetStatusBarAndNavigationBarHeight()
		{
			nfloat toolbarHeight;
			if (UIDevice.CurrentDevice.CheckSystemVersion(13, 0))
			{
				toolbarHeight = Window?.WindowScene?.StatusBarManager?.StatusBarFrame.Height ?? 0;
			}
			else
			{
				toolbarHeight = UIApplication.SharedApplication.StatusBarFrame.Height;
			}

			// A throwaway navigation controller supplies a default navigation bar height. On iOS
			// 13 and later, a missing window or scene counts the status bar as 0.
			var tmpNav = new UINavigationController(new UIViewController());
			toolbarHeight += tmpNav?.NavigationBar?.Frame.Height ?? 0;

			return toolbarHeight;
		}
	}
}
