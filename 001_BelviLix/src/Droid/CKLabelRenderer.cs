/*
 * Android label renderer registered for CKLabel: after the base renderer sets up the native view,
 * it replaces that view's background with a drawable resource.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using BelviLix.Droid;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(CKLabel), typeof(CKLabelRenderer))]
namespace BelviLix.Droid
{
    public class CKLabelRenderer : Xamarin.Forms.Platform.Android.FastRenderers.LabelRenderer
    {
        public CKLabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            /// Remove drawable background
            if (Control != null)
            {
                Control.Background = new ColorDrawable();
                // Applies the BackgroundLabel drawable, which replaces the plain ColorDrawable
                // assigned just above.
                Control.SetBackgroundResource(Resource.Drawable.BackgroundLabel);
            }
        }
    }
}
