/*
 * Draws an underline under a CKLabel as a named CALayer on the renderer's layer. The line is
 * redrawn on element attach and whenever the underline flag, color, spacing, size or focus
 * changes. Each redraw finds the previous layer by its name, removes it and adds a new one, so one
 * underline follows the label's current size.
 */
using System;
using System.ComponentModel;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKLabelRenderer : LabelRenderer
    {
        /// <summary>
        /// Layer name that marks the underline so a later redraw can find and replace it.
        /// </summary>
        private const string UnderlineBorderViewName = "CKLabelRenderer_viewkey";

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                DrawUnderline();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case nameof(CKLabel.DrawUnderline):
                case nameof(CKLabel.UnderlineColor):
                case nameof(CKLabel.UnderlineSpacing):
                // Size changes move and widen the line, because its frame is built from the
                // label's Height and Width.
                case "Height":
                case "Width":
                case nameof(CKLabel.IsFocused):
                    DrawUnderline();
                    break;
            }
        }

        private void DrawUnderline()
        {
            if (Element is CKLabel ckLabel)
            {
                if (Control == null)
                {
                    return;
                }

                // When the underline is turned off or its color is Default, the method returns
                // before any layer is added.
                if (!ckLabel.DrawUnderline)
                {
                    return;
                }

                if (ckLabel.UnderlineColor == Color.Default)
                {
                    return;
                }

                // Example: Height 20, UnderlineSpacing 2, Width 100, TextRightInset 4 and
                // UnderlineWidth 1 give a frame at x 0, y 22, 104 wide and 1 high.
                var line = new CALayer
                {
                    BackgroundColor = ckLabel.UnderlineColor.ToCGColor(),
                    Name = UnderlineBorderViewName,
                    Frame = new CGRect(0, ckLabel.Height + ckLabel.UnderlineSpacing, ckLabel.Width + ckLabel.TextRightInset, ckLabel.UnderlineWidth)
                };

                // Finds the first sublayer carrying the underline name.
                var oldLine = Array.Find(Layer.Sublayers, (CALayer arg) => arg.Name == UnderlineBorderViewName);
                if(oldLine == null)
                {
                }
                else
                {
                    oldLine.RemoveFromSuperLayer();
                }

                // The new line is added after the old one is removed, so repeated redraws do not
                // stack lines.
                Layer.AddSublayer(line);
            }
        }
    }
}
