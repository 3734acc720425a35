/*
 * Renders the amount editor on iOS. When the new element is a CKAmountEditor, it tints the native
 * cursor with the element's CursorColor and turns off touch input. Each Text change then resizes
 * the native view to fit.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKAmountEditorRenderer : EditorRenderer
    {
        public CKAmountEditorRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement is CKAmountEditor amountEditor)
            {
                Control.TintColor = amountEditor.CursorColor.ToUIColor();
                // With interaction off, touches never reach the native text view, so its text
                // changes only through the element.
                Control.UserInteractionEnabled = false;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case "Text":
                    // The renderer is resized only after the base renderer has applied the new
                    // text.
                    SizeToFit();
                    break;
                default:
                    break;
            }
        }
    }
}
