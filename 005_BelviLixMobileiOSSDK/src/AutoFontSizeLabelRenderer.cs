/*
 * Renders a Xamarin.Forms Label on iOS with a line count estimated from the text length, font size
 * and frame width. UIKit then shrinks the font, down to 5 points, to fit that many lines.
 */
using System;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class AutoFontSizeLabelRenderer : LabelRenderer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoFontSizeLabelRenderer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // A null NewElement means the renderer is being detached, so there is no text to size.
            if (e.NewElement == null)
            {
                return;
            }

            var label = this.Control;
            // Each character is taken as FontSize/1.6 points wide: 40 characters at size 16 give
            // 400 points, and a 200-point-wide frame gives 2 lines.
            var lineCount = (int)Math.Ceiling((this.Element.Text?.Length ?? 0) * (this.Element.FontSize / 1.6) / label.Frame.Width);
            // Null or empty text gives 0 lines, which is raised to 1 here.
            lineCount = Math.Max(lineCount, 1);
            label.Lines = lineCount;
            label.MinimumFontSize = 5;
            label.AdjustsFontSizeToFitWidth = true;
            // The frame height grows in proportion to the line count, so 2 lines double the
            // existing height.
            label.Frame = new CGRect(label.Frame.X, label.Frame.Y, label.Frame.Width, label.Frame.Height * lineCount);
            this.SetMaxLines(lineCount);
        }
    }
}
