/*
 * Maps CKEntry properties onto the native MauiTextField. Left and right insets become padding plus
 * spacer views, cursor color becomes TintColor, and text color and password mode go through the
 * base EntryHandler mappers. Insets are applied on connect, before base.ConnectHandler, and again
 * whenever either inset changes.
 */
using CoreGraphics;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKEntryHandler : EntryHandler
	{
		private static void MapCKEntryRightInset(CKEntryHandler handler, CKEntry entry)
		{
			var textField = handler.PlatformView;

			if (textField != null)
			{
				SetPaddings(handler, entry);
			}
		}

		private static void MapCKEntryLeftInset(CKEntryHandler handler, CKEntry entry)
		{
			var textField = handler.PlatformView;

			if (textField != null)
			{
				SetPaddings(handler, entry);
			}
		}

		private static void MapCKEntryCursorColor(CKEntryHandler handler, CKEntry entry)
		{
			if (entry.CursorColor == null)
				return;
			// UITextField draws its caret with TintColor, so this sets the cursor color.
			handler.PlatformView.TintColor = entry.CursorColor.ToPlatform();
		}

		private static void MapCKEntryTextColor(CKEntryHandler handler, CKEntry entry)
		{
			MapTextColor(handler, entry);
		}

		private static void MapCKEntryIsPassword(CKEntryHandler handler, CKEntry entry)
		{
			MapIsPassword(handler, entry);
		}

		protected override void ConnectHandler(MauiTextField platformView)
		{
			SetPaddings(this, VirtualView as CKEntry);

			base.ConnectHandler(platformView);
		}

		private static void SetPaddings(CKEntryHandler handler, CKEntry entry)
		{
			var textField = handler.PlatformView;

			// Returns without changes when the virtual view is not a CKEntry.
			if (!(handler.VirtualView is CKEntry entry1))
			{
				return;
			}

			// Applies only when an inset is positive; with both at zero, any earlier padding and
			// spacer views stay. For example, LeftInset 12 and RightInset 8 give padding 12/8, a
			// 12-wide left view and an 8-wide right view at x −8.
			if (entry1.LeftInset > 0 || entry1.RightInset > 0)
			{
				textField.Padding = new UIEdgeInsets(0, entry.LeftInset, 0, entry.RightInset);
				textField.LeftView = new UIView(new CGRect(0, 0, entry.LeftInset, 10));
				// Always keeps the spacer views shown, whether or not the field is being edited.
				textField.LeftViewMode = UITextFieldViewMode.Always;
				textField.RightView = new UIView(new CGRect(-entry.RightInset, 0, entry.RightInset, 10));
				textField.RightViewMode = UITextFieldViewMode.Always;
			}
		}
	}
}
