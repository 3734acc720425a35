/*
 * Entry handler that marks the native text field as a one-time-code field on iOS 12 and later,
 * which lets the keyboard offer received verification codes as suggestions.
 */
using BelviLix.Mobile.Domain;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Handlers;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class MFACodeEntryRenderer : EntryHandler
    {
        private static void MapCKEntryKeyboard(MFACodeEntryRenderer handler, MFACodeEntry entry)
        {
            handler.UpdateValue(nameof(MFACodeEntry.Keyboard));
        }

        private static void MapCKEntryIsPassword(MFACodeEntryRenderer handler, MFACodeEntry entry)
        {
            handler.UpdateValue(nameof(MFACodeEntry.IsPassword));
        }

        protected override void ConnectHandler(Microsoft.Maui.Platform.MauiTextField platformView)
        {
            if (OperatingSystem.IsIOSVersionAtLeast(12) && VirtualView != null)
            {
                // Set on the platform view before base.ConnectHandler runs, and only when a
                // virtual view is attached.
                PlatformView.TextContentType = UITextContentType.OneTimeCode;
            }
            base.ConnectHandler(platformView);
        }
    }
}
