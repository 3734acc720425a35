/*
 * Copies CKAmountEditor state onto the native UITextView when the handler connects: focus,
 * editability, text-attribute editing, touch interaction and formatted amount text. Formatting
 * reads UnformattedText as an integer and writes it back as group-separated text in the current
 * culture. These steps all run before base.ConnectHandler.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
	public partial class CKAmountEditorHandler : Microsoft.Maui.Handlers.EditorHandler
	{
		private static void MapCKAmountEditorHandlerCursorColor(CKAmountEditorHandler handler, CKAmountEditor editor)
		{
			// A null CursorColor leaves the native cursor tint as it is.
			if (editor.CursorColor == null)
				return;
			MapCKEditreCursorColor(handler, editor);
		}

		private static void AppendCKAmountEditorIsFocused(CKAmountEditorHandler handler, CKAmountEditor amountEditor)
		{
			// Becoming first responder raises the keyboard, and resigning dismisses it.
			if (amountEditor.IsFocused)
				handler.PlatformView.BecomeFirstResponder();
			else
				handler.PlatformView.ResignFirstResponder();
		}

		private static void AppendCKAmountEditorIsEnabled(CKAmountEditorHandler handler, CKAmountEditor amountEditor)
		{
			UITextView transactionEditText = handler.PlatformView;
			transactionEditText.Editable = amountEditor.IsEnabled;
		}

		private static void AppendCKAmountEditorIsReadOnly(CKAmountEditorHandler handler, CKAmountEditor amountEditor)
		{
			UITextView transactionEditText = handler.PlatformView;
			// AllowsEditingTextAttributes follows IsReadOnly directly.
			transactionEditText.AllowsEditingTextAttributes = amountEditor.IsReadOnly;
		}

		private static void DisableUserInterationEnabled(CKAmountEditorHandler handler, CKAmountEditor amountEditor)
		{
			UITextView transactionEditText = handler.PlatformView;
			// Touch input is enabled only while IsKeyBoardOpen is true.
			transactionEditText.UserInteractionEnabled = amountEditor.IsKeyBoardOpen ? true : false;
		}

		private static void AppendCKAmountEditorText(CKAmountEditorHandler handler, CKAmountEditor amountEditor)
		{
			// At exactly Currency_Character_Length, the text resets to Prepend_Currency_Fraction,
			// its length is recorded, UnformattedText is cleared, and the method returns before
			// any formatting.
			if(amountEditor.CurrentCharacterLength==CKAmountEditor.Currency_Character_Length)
			{
				amountEditor.Text = CKAmountEditor.Prepend_Currency_Fraction;
				amountEditor.CurrentCharacterLength = CKAmountEditor.Prepend_Currency_Fraction_Length;
				amountEditor.UnformattedText = string.Empty;
				return;
			}
			UITextView transactionEditText = handler.PlatformView;

			// A failed parse leaves intValue at 0, so empty, non-numeric or out-of-int-range input
			// formats as "0".
			int.TryParse(amountEditor.UnformattedText, out int intValue);
			// Get the culture property of the thread.
			System.Globalization.CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			// Lengths below Currency_Character_Length leave Text untouched.
			if (amountEditor.CurrentCharacterLength > CKAmountEditor.Currency_Character_Length)
			{
				// "N0" adds group separators and no decimals: 1234567 under en-US becomes
				// "1,234,567", and 9 is stored as the new length.
				amountEditor.Text = intValue.ToString(string.Format("N{0}", 0), currentCulture);
				amountEditor.CurrentCharacterLength = amountEditor.Text.Length;
			}
		}

		protected override void ConnectHandler(MauiTextView platformView)
		{
			AppendCKAmountEditorIsFocused(this, VirtualView);
			AppendCKAmountEditorIsEnabled(this, VirtualView);
			AppendCKAmountEditorIsReadOnly(this, VirtualView);
			DisableUserInterationEnabled(this, VirtualView);
			AppendCKAmountEditorText(this, VirtualView);

			base.ConnectHandler(platformView);
		}
	}
}
