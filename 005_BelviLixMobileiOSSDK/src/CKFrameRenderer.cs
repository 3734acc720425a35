/*
 * Extends the Forms frame renderer for CKFrame with touch callbacks, per-corner rounding and a
 * shadow applied to a neighbouring view. Touch began, ended and cancelled events are forwarded to
 * the element's OnClickBegin, OnClickEnd and OnClickCanceled with a null sender and null
 * arguments. Corners are drawn when an element is attached and again when CornerRadius or
 * CornerMode changes. The shadow is restyled after every layout pass and whenever any shadow
 * property changes.
 */
using BelviLix.Data;
using BelviLix.Mobile.iOS.SDK.Renderers;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using System;
using System.ComponentModel;
using System.Linq;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKFrameRenderer : FrameRenderer
	{
		CKFrame ElementTyped => Element as CKFrame;

		public override void TouchesBegan(NSSet touches, UIEvent evt)
		{
			base.TouchesBegan(touches, evt);
			ElementTyped?.OnClickBegin?.Invoke(null, null);
		}

		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			base.TouchesEnded(touches, evt);
			ElementTyped?.OnClickEnd?.Invoke(null, null);
		}

		public override void TouchesCancelled(NSSet touches, UIEvent evt)
		{
			base.TouchesCancelled(touches, evt);
			ElementTyped?.OnClickCanceled?.Invoke(null, null);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				DrawCorners();
			}
		}

		public override void LayoutSubviews()
		{
			base.LayoutSubviews();
			DrawShadow();
		}

		void DrawShadow()
		{
			// Each of these guards returns quietly: with no CKFrame, no superview or HasShadow
			// off, the layers are left untouched.
			if (!(Element is CKFrame cKFrame)) return;
			if (Superview == null || Superview.Subviews == null) return;
			if (!cKFrame.HasShadow) return;
			var selfIndex = Array.IndexOf(Superview.Subviews, this);
			// IndexOf gives -1 when this view is not found and 0 when it is first; either way
			// there is no preceding sibling.
			if (selfIndex < 1) return;
			// Relies on the shadow view sitting just before this view among the superview's
			// subviews; with no view before this one there is nothing to read.
			var shadowViewMock = Superview.Subviews[selfIndex - 1];

			// Guard.ThrowInNonRelease is handed the case where the sibling's description lacks
			// "_ShadowView", along with an ArgumentException type and a message.
			Guard.ThrowInNonRelease<ArgumentException>(!shadowViewMock.ToString().Contains("_ShadowView"), "Expecting a ShadowView to be placed before this renderer in view hierarchy");

			shadowViewMock.Layer.ShadowRadius = (float)cKFrame.ShadowRadius;
			shadowViewMock.Layer.ShadowColor = cKFrame.ShadowColor.ToCGColor();
			shadowViewMock.Layer.ShadowOpacity = cKFrame.ShadowOpacity;
			var offset = cKFrame.ShadowOffset;
			// HorizontalThickness is Left plus Right and VerticalThickness is Top plus Bottom, so
			// a ShadowOffset of Thickness(2, 3) gives a shadow offset of (4, 6).
			var deltaX = offset.HorizontalThickness;
			var deltaY = offset.VerticalThickness;
			shadowViewMock.Layer.ShadowOffset = new CGSize(deltaX, deltaY);
			// This layer clips to its bounds, which would hide a shadow drawn on it, so the shadow
			// is drawn on the sibling view instead.
			Layer.MasksToBounds = true;
			Layer.BorderColor = Element.BorderColor.ToCGColor();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// The cases are matched as plain strings, so they must equal the CKFrame property
			// names exactly.
			switch (e.PropertyName)
			{
				case "ShadowRadius":
				case "ShadowOpacity":
				case "ShadowColor":
				case "ShadowOffset":
					DrawShadow();
					break;
				case "CornerRadius":
				case "CornerMode":
					DrawCorners();
					break;
			}
		}

		void DrawCorners()
		{
			if (!(Element is CKFrame cKFrame)) return;
			// CanDrawCorners gates all corner work; when it returns false, the layer's radius and
			// mask stay as they were.
			if (!cKFrame.CanDrawCorners()) return;

			CACornerMask? cornerMask = null;

			// In UIKit layer coordinates MinX is the left edge and MinY is the top edge, so Top
			// becomes top-left plus top-right.
			if (cKFrame.CornerMode == CornerModeType.All)
			{
				cornerMask = CACornerMask.MaxXMaxYCorner | CACornerMask.MaxXMinYCorner | CACornerMask.MinXMaxYCorner | CACornerMask.MinXMinYCorner;
			}
			else
			{
				switch (cKFrame.CornerMode)
				{
					case CornerModeType.TopLeft:
						cornerMask = CACornerMask.MinXMinYCorner;
						break;
					case CornerModeType.Top:
						cornerMask = CACornerMask.MinXMinYCorner | CACornerMask.MaxXMinYCorner;
						break;
					case CornerModeType.Left:
						cornerMask = CACornerMask.MinXMinYCorner | CACornerMask.MinXMaxYCorner;
						break;
					case CornerModeType.TopLeftBottomRight:
						cornerMask = CACornerMask.MinXMinYCorner | CACornerMask.MaxXMaxYCorner;
						break;
					case CornerModeType.TopRight:
						cornerMask = CACornerMask.MaxXMinYCorner;
						break;
					case CornerModeType.TopRightBottomLeft:
						cornerMask = CACornerMask.MaxXMinYCorner | CACornerMask.MinXMaxYCorner;
						break;
					case CornerModeType.Right:
						cornerMask = CACornerMask.MaxXMinYCorner | CACornerMask.MaxXMaxYCorner;
						break;
					case CornerModeType.BottomLeft:
						cornerMask = CACornerMask.MinXMaxYCorner;
						break;
					case CornerModeType.Bottom:
						cornerMask = CACornerMask.MinXMaxYCorner | CACornerMask.MaxXMaxYCorner;
						break;
					case CornerModeType.BottomRight:
						cornerMask = CACornerMask.MaxXMaxYCorner;
						break;
				}
			}


			// A CornerMode with no case here leaves the mask null and the layer unchanged.
			if (cornerMask.HasValue)
			{
				// MaskedCorners limits the radius to the chosen corners, and MasksToBounds makes
				// the rounding clip the content.
				NativeView.Layer.CornerRadius = (float)cKFrame.CornerRadius;
				NativeView.Layer.MaskedCorners = cornerMask.Value;
				NativeView.Layer.MasksToBounds = true;
			}
		}
	}
}
