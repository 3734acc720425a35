/*
 * Android Material entry renderer for CKMaterialEntry that shows the entry's ValidationContent as
 * helper text while typed input is invalid. A text-changed handler is attached only when the
 * element has non-empty ValidationContent. On each change, while the field has focus, the helper
 * text is cleared for empty or valid input and set otherwise.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using BelviLix.Droid;
using Com.Google.Android.Material.TextField;
using AndroidColor = Android.Graphics.Color;
using AMaterialEntry = Com.Google.Android.Material.TextField
.TextInputLayout;

[assembly: Xamarin.Forms.ExportRendererAttribute(typeof(CKMaterialEntry), typeof(MaterialEntryRenderer))]
namespace BelviLix.Droid
{
    public partial class MaterialEntryRenderer : Xamarin.Forms.Material.Android.MaterialEntryRenderer
    {
        public MaterialEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            // Any exception from the cast or the handler attachment is swallowed, so that element
            // gets no validation.
            try
            {
                if (Control != null)
                {
                    /// We set validation when we have a Control
                    CKMaterialEntry element = (CKMaterialEntry)Element;
                    if (!string.IsNullOrEmpty(element.ValidationContent))
                        Control.EditText.TextChanged += HandleTextChanged;
                }
            }
            catch { }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }

        void HandleTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            /// Skip this if not focus
            if (!Control.EditText.HasFocus)
                return;

            /// Validate
            CKMaterialEntry element = (CKMaterialEntry)Element;
            // Text?.Length == 0 is false when Text is null, so null text falls through to IsValid,
            // while empty text clears the message without validating.
            if (Control.EditText.Text?.Length == 0 || IsValid())
            {
                Control.HelperText = null;
            }
            else
            {
                Control.HelperText = element.ValidationContent;
            }
        }
    }
}
