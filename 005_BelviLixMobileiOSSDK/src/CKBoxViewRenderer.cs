/*
 * Draws a box view with a gradient from opaque white to translucent white, layered behind its
 * content.
 */
using BelviLix.Mobile.iOS.SDK.Renderers;
using CoreAnimation;
using CoreGraphics;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKBoxViewRenderer : BoxRenderer
    {
        public CKBoxViewRenderer()
        {

        }

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);

            // With no locations set, the two colors spread evenly from top to bottom, following
            // the layer's default start and end points.
            CAGradientLayer gradientLayer = new CAGradientLayer();
            gradientLayer.Frame = rect;

            var startColor = UIColor.White.CGColor;
            var endColor = new CGColor(255, 255, 255, 0.44F);

            gradientLayer.Colors = new[] { startColor, endColor };

            //Insert at index 0 in case there is a label displayed in this view.
            NativeView.Layer.InsertSublayer(gradientLayer, 0);
        }
    }
}
