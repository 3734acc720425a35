/*
 * Customizes the native text field behind a CKEntry once the element is attached. It sets the
 * return key type, raises Completed on return, and applies the background, a borderless style, the
 * cursor color, password masking and fixed left and right text insets. SetReturnType and
 * SetPaddings both read the attached CKEntry and write to Control, so they run only after the
 * native control exists.
 */
using Xamarin.Forms.Platform.iOS;
using BelviLix.Mobile.iOS.SDK.Renderers;
using UIKit;
using CoreGraphics;
using Xamarin.Forms;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null && Element is CKEntry entry)
            {
                SetReturnType(entry);

                // Pressing return raises the entry's Completed through InvokeCompleted; returning
                // true tells UIKit that the return was handled.
                Control.ShouldReturn += (tf) =>
                {
                    entry.InvokeCompleted();
                    return true;
                };

                Control.BackgroundColor = entry.BackgroundColor.ToUIColor();
                Control.BorderStyle = UITextBorderStyle.None;
                Control.TintColor = entry.CursorColor.ToUIColor();

                // Only turns masking on; a false IsPassword leaves whatever setting the control
                // already had.
                if (entry.IsPassword) Control.SecureTextEntry = true;

                SetPaddings();
            }
        }

        void SetPaddings()
        {
            if (Control != null && Element is CKEntry ckEntry)
            {
                // An empty spacer view set as LeftView and always shown pushes the text in by its
                // width, so a TextLeftInset of 12 starts the text 12 points from the edge. Zero or
                // negative insets add no spacer.
                if (ckEntry.TextLeftInset > 0)
                {
                    Control.LeftView = new UIView(new CoreGraphics.CGRect(0, 0, ckEntry.TextLeftInset, Control.Frame.Height));
                    Control.LeftViewMode = UITextFieldViewMode.Always;
                }

                if (ckEntry.TextRightInset > 0)
                {
                    Control.RightView = new UIView(new CoreGraphics.CGRect(0, 0, ckEntry.TextRightInset, Control.Frame.Height));
                    Control.RightViewMode = UITextFieldViewMode.Always;
                }
            }
        }

        void SetReturnType(CKEntry entry)
        {
            ReturnType type = entry.ReturnType;
            // Maps each Forms ReturnType to the UIKit key of the same name; anything else,
            // including Default, gets UIReturnKeyType.Default.
            switch (type)
            {
                case ReturnType.Go:
                    Control.ReturnKeyType = UIReturnKeyType.Go;
                    break;
                case ReturnType.Next:
                    Control.ReturnKeyType = UIReturnKeyType.Next;
                    break;
                case ReturnType.Send:
                    Control.ReturnKeyType = UIReturnKeyType.Send;
                    break;
                case ReturnType.Search:
                    Control.ReturnKeyType = UIReturnKeyType.Search;
                    break;
                case ReturnType.Done:
                    Control.ReturnKeyType = UIReturnKeyType.Done;
                    break;
                default:
                    Control.ReturnKeyType = UIReturnKeyType.Default;
                    break;
            }
        }
    }
}
