/*
 * Draws the background of a TabBarBackground element as a white shape layer with an upward shadow.
 * The shape fills the element's bounds except for a curved notch 143 points wide and 20 deep,
 * centred on the top edge. It is rebuilt whenever Width or Height changes, and the previous layer,
 * found by its fixed name, is removed first so only one remains.
 */
using Autofac.Core;
using CoreAnimation;
using CoreGraphics;
using System;
using System.ComponentModel;
using System.Linq;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class TabBarBackgroundRenderer : ViewRenderer
    {
        private const string KeyShapeLayer = "shapeLayer_123Xy";

        public TabBarBackground TypedElement => Element as TabBarBackground;

        public TabBarBackgroundRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                case nameof(Element.Height):
                case nameof(Element.Width):
                    DrawGap();
                    break;
            }
        }

        private void DrawGap()
        {
            // Skips drawing until both sizes are at least 1, for example before the element has
            // been laid out.
            if (Element.Height < 1 || Element.Width < 1) return;

            var uiHeight = (float)Element.Height;
            var uiWidth = (float)Element.Width;

            int width = 143;
            int height = 20;

            int startX = 0;

            // x is the notch's left edge, which centres it: for a width of 375, x = (375 - 143) /
            // 2 = 116. hWidth and qWith use integer division, giving 71 and 35.
            float x = (uiWidth - width) / 2;
            int hWidth = width / 2;
            int qWith = width / 4;

            var shape = new CAShapeLayer();
            shape.FillColor = Color.White.ToCGColor();
            shape.ShadowColor = Colors.TabBarShadowColor.ToCGColor();
            // The negative vertical offset casts the shadow above the shape, along the top edge
            // and into the notch.
            shape.ShadowOffset = new CGSize(0, -2.0f);
            shape.ShadowOpacity = 1f;
            shape.ShadowRadius = 6;

            shape.LineCap = CAShapeLayer.CapRound;
            shape.LineJoin = CAShapeLayer.JoinRound;

            var path = new UIBezierPath();
            path.MoveTo(new CGPoint(0, 0));
            path.AddLineTo(new CGPoint(startX, 0));

            path.AddLineTo(new CGPoint((startX + x), 0));
            // Two cubic curves form the notch. For x = 116, the first runs from (116, 0) down to
            // the lowest point (187, 20) with control points (151, 0) and (151, 20); the second
            // rises to (259, 0) with control points (224, 20) and (224, 0).
            path.AddCurveToPoint(
                new CGPoint((startX + x + hWidth), height),
                new CGPoint((startX + x + qWith), 0),
                new CGPoint((startX + x + qWith), height)
            );
            path.AddCurveToPoint(
                new CGPoint((startX + x + width), 0),
                new CGPoint((startX + x + width - qWith), height),
                new CGPoint((startX + x + width - qWith), 0)
            );

            // The outline then follows the top edge to the right end and closes around the bottom,
            // so the fill covers the whole element apart from the notch.
            path.AddLineTo(new CGPoint(uiWidth, 0));
            path.AddLineTo(new CGPoint(uiWidth, uiHeight));
            path.AddLineTo(new CGPoint(0, uiHeight));
            path.ClosePath();

            shape.Path = path.CGPath;
            // Giving the shadow the same path makes Core Animation draw it from this outline
            // instead of deriving it from the layer's contents.
            shape.ShadowPath = path.CGPath;
            shape.Name = KeyShapeLayer;

            // Each draw removes one named layer and adds one, so at most one such layer exists at
            // a time.
            if (Layer.Sublayers != null && Layer.Sublayers.Any())
            {
                var foundLayer = Array.Find(
                    Layer.Sublayers,
                    e => e.Name == KeyShapeLayer
                );
                if (foundLayer != null) foundLayer.RemoveFromSuperLayer();
            }

            Layer.AddSublayer(shape);
        }
    }
}
