/*
 * Extends the label handler with font setup, size hints, focus handling and a drawn underline.
 * DrawUnderline grows the frame by UnderlineSpacing and records the added height in
 * _appliedUnderlineSpacing, so repeated calls do not stack. It then places a one-point subview at
 * the bottom. PlatformArrange resets the frame from layout and clears the recorded spacing.
 */
using CoreGraphics;
using Foundation;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using System;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKLabelHandler : LabelHandler
	{
		/// <summary>
		/// Holds the current underline subview so it can be removed before a new one is added.
		/// </summary>
		private UIView _underlineView;
		/// <summary>
		/// Extra height added by the last DrawUnderline; PlatformArrange resets it to 0.
		/// </summary>
		private nfloat _appliedUnderlineSpacing;

		private static void AppendFormattedText(CKLabelHandler handler, CKLabel label)
		{
			// A FontSize of 0 falls back to the system font size.
			var fontsized = label.FontSize == 0 ? UIFont.SystemFontSize : (nfloat)label.FontSize;
			// A null FontFamily becomes "Poppins"; if UIFont.FromName returns null, the system
			// font of the same size is used.
			var font = UIFont.FromName(label.FontFamily ?? "Poppins", fontsized) ?? UIFont.SystemFontOfSize(fontsized);

			var attributedText = new NSMutableAttributedString(handler.PlatformView.AttributedText);
			// The font is applied only over the range in UnderlineSpan.Position.
			attributedText.AddAttributes(new UIStringAttributes() { Font = font }, label.UnderlineSpan.Position);
			handler.PlatformView.AttributedText = attributedText;

			handler.PlatformView.LineBreakMode = UILineBreakMode.WordWrap;

			handler.PlatformView.Apply(label);
		}

		private static void AppendHeightMap(CKLabelHandler handler, CKLabel label)
		{
			handler.PlatformView.SetNeedsDisplay();
			handler.PlatformView.SizeThatFits(new CoreGraphics.CGSize(0, label.HeightRequestZ));
			handler.PlatformView.ContentMode = UIViewContentMode.TopLeft;
		}

		private static void AppendWidthMap(CKLabelHandler handler, CKLabel label)
		{
			handler.PlatformView.SetNeedsDisplay();
			handler.PlatformView.SizeThatFits(new CoreGraphics.CGSize(0, label.WidthRequestZ));
			handler.PlatformView.ContentMode = UIViewContentMode.TopLeft;
		}

		private static void AppendIsFocusedMap(CKLabelHandler handler, CKLabel label)
		{
			if (label.IsFocused)
				handler.PlatformView.BecomeFirstResponder();
			else
				handler.PlatformView.ResignFirstResponder();
		}

		private static void MapCKLabelHandlerDrawUnderline(CKLabelHandler handler, CKLabel label)
		{
			DrawUnderline(handler, label);
		}

		private static void MapCKLabelHandlerUnderlineColor(CKLabelHandler handler, CKLabel label)
		{
			DrawUnderline(handler, label);
		}

		private static void MapCKLabelHandlerUnderlineSpacing(CKLabelHandler handler, CKLabel label)
		{
			DrawUnderline(handler, label);
		}

		private static void DrawUnderline(CKLabelHandler handler, CKLabel label)
		{
			if (label.DrawUnderline)
			{
				var currentFrame = handler.PlatformView.Frame;
				// Removes the previously added spacing before adding the current value. For
				// example, height 40 with 6 already applied and spacing 6 goes 34 → 40 and stays
				// 40, not 46.
				currentFrame.Height -= handler._appliedUnderlineSpacing;
				var baseHeight = currentFrame.Height;
				currentFrame.Height += label.UnderlineSpacing;
				handler._appliedUnderlineSpacing = currentFrame.Height - baseHeight;
				handler.PlatformView.Frame = currentFrame;
				// With empty text the frame still grows, but no underline view is added.
				if (!string.IsNullOrEmpty(label.Text))
				{
					RecalculateSpanPositions(handler, label);

					// The underline spans the full width, is 1 point tall, and sits on the last
					// point of the frame; a null UnderlineColor gives a null background.
					var underlinePart =
						new UIView()
						{
							BackgroundColor = label.UnderlineColor?.ToPlatform(),
							Frame = new CGRect(0, currentFrame.Height - 1, currentFrame.Width, 1)
						};

					// Removes the previous underline so only one is attached at a time.
					handler._underlineView?.RemoveFromSuperview();
					handler._underlineView = underlinePart;
					handler.PlatformView.AddSubview(underlinePart);
				}
			}
			// A redraw is requested whether or not DrawUnderline is set.
			handler.PlatformView.SetNeedsDisplay();
		}

		public override void PlatformArrange(Microsoft.Maui.Graphics.Rect rect)
		{
			PlatformView.Frame = new CGRect(rect.X, rect.Y, rect.Width, rect.Height);
			// Layout sets a fresh frame, so the recorded spacing returns to 0 and the next
			// DrawUnderline starts from this height.
			_appliedUnderlineSpacing = 0;
		}

		private static void RecalculateSpanPositions(CKLabelHandler handler, CKLabel element)
		{
			if (!element.IsSet(CKLabel.UnderlineProperty))
				return;
		}
	}
}
