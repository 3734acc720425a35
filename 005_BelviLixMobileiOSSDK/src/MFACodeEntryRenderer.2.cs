/*
 * Renders a Xamarin.Forms Entry on iOS with a keyboard accessory toolbar that holds a single Done
 * button. The button dismisses the keyboard. The toolbar is attached when the renderer first
 * receives an element and is rebuilt whenever the element's Keyboard property changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BelviLix.Mobile.iOS.SDK;
using CoreGraphics;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class MFACodeEntryRenderer : EntryRenderer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFACodeEntryRenderer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // A null OldElement marks the first attachment, so the toolbar is built once here
            // rather than on every element swap.
            if (e.OldElement == null)
            {
                this.SetOnlyNumbersKeybord();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // After a Keyboard change, a fresh toolbar is built and assigned again as the input
            // accessory.
            if (e.PropertyName == InputView.KeyboardProperty.PropertyName)
            {
                this.SetOnlyNumbersKeybord();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetOnlyNumbersKeybord()
        {
            // The 30x30 frame is only a starting size; SizeToFit below resizes the toolbar.
            var rect = new CGRect() { X = 0, Y = this.Control.Frame.Y - 10, Width = 30, Height = 30 };
            var toolbar = new UIToolbar(rect);
            toolbar.BarStyle = UIBarStyle.Default;
            toolbar.Translucent = true;
            toolbar.SizeToFit();
            var doneButton = new UIBarButtonItem("Done", UIBarButtonItemStyle.Done, (sender, args) =>
            {
                // Resigning first responder on the native text field hides the keyboard.
                this.Control.ResignFirstResponder();
            });
            toolbar.SetItems(new[] { doneButton }, false);
            // As the input accessory view, the toolbar sits directly above the keyboard whenever
            // this field is edited.
            this.Control.InputAccessoryView = toolbar;
        }
    }
}
