/*
 * Tints images shown by a CKImage on iOS. When the element attaches, SetTint re-renders the image
 * already on the control: a non-default TintColor turns it into a template image tinted with that
 * color, and Transparent restores automatic rendering with no tint. Later changes to the tint or
 * the source run SetTint again. TrySetImage replaces base image loading: it loads only file-based
 * sources and applies the template tint before setting the image.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKImageRenderer : ImageRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            // Runs after the base call so Control and its image exist when the tint is applied.
            SetTint();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Element is CKImage)
            {
                // Reacts to a change of either the tint or the image source, since a new image
                // arrives untinted.
                if (e.PropertyName == nameof(CKImage.TintColor) || e.PropertyName == nameof(CKImage.Source) || e.PropertyName == nameof(CKImage.TintColorProperty) || e.PropertyName == nameof(CKImage.SourceProperty))
                {
                    SetTint();
                }
                
            }
        }

        protected override Task TrySetImage(Image previous = null)
        {
            // Sources that are not files, and elements that are not CKImage, return a completed
            // task and no image is loaded here.
            if (Element == null || !(Element is CKImage ckImage) || !(Element.Source is FileImageSource fileSource))
            {
                return Task.CompletedTask;
            }

            var uiimage = ImageProvider.ProvideImage(fileSource.File);
            if (uiimage != null)
            {
                // A Default tint keeps the image's own colors, so the rendering mode is left
                // unchanged.
                if (ckImage.TintColor != Color.Default)
                {
                    uiimage = uiimage.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
                    Control.TintColor = ckImage.TintColor.ToUIColor();
                }
                ((IImageVisualElementRenderer)this).SetImage(uiimage);
            }
            return Task.CompletedTask;
        }

        private void SetTint()
        {
            if (Control?.Image != null && Element is CKImage ckImage && ckImage.TintColor != Color.Default)
            {
                // Transparent switches back to automatic rendering and clears the tint, so the
                // image shows its original colors.
                if (ckImage.TintColor == Color.Transparent)
                {
                    Control.Image = Control.Image.ImageWithRenderingMode(UIImageRenderingMode.Automatic);
                    Control.TintColor = null;
                }
                else
                {
                    Control.Image = Control.Image.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
                    Control.TintColor = ckImage.TintColor.ToUIColor();
                }
            }
        }
    }
}
