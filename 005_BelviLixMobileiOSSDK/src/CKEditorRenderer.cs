/*
 * Renders CKEditor elements with the standard editor control, then sets the native tint color,
 * which UIKit uses for the text cursor, from the editor's CursorColor.
 */
using BelviLix.Mobile.iOS.SDK.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKEditorRenderer : EditorRenderer
    {
        public CKEditorRenderer()
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is CKEditor ckEd)
            {
                Control.TintColor = ckEd.CursorColor.ToUIColor();
            }
        }
    }
}
