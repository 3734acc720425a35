/*
 * A border handler with press feedback. On touch start it disables the view, moves it to the
 * Pressed visual state and dims its background to half alpha. On touch end it restores full alpha,
 * re-enables the view and returns to Normal. The alpha change walks the platform view's layer tree
 * and restyles layers whose frame equals the border's frame.
 */
using CoreAnimation;
using CoreGraphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using System;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    public class ClickableBorderHandler : BorderHandler
    {
        public ClickableBorderHandler()
        {
        }

        private void OnTouchesBegan()
        {
            if (VirtualView is View view)
                view.IsEnabled = false;
            if (VirtualView is View visualElement)
                VisualStateManager.GoToState(visualElement, "Pressed");
            // Only borders with a background color are dimmed.
            if ((this.VirtualView as Border)?.BackgroundColor != null)
                TryAddAlphaForBackgroundColor(false);
        }

        private void OnTouchesEnded()
        {
            // Alpha is restored before the view is re-enabled, the reverse of the order used on
            // touch start.
            if ((this.VirtualView as Border)?.BackgroundColor != null)
                TryAddAlphaForBackgroundColor(true);
            if (VirtualView is View view)
                view.IsEnabled = true;
            if (VirtualView is View visualElement)
                VisualStateManager.GoToState(visualElement, VisualStateManager.CommonStates.Normal);
        }

        private void TryAddAlphaForBackgroundColor(bool addAlpha)
        {
            if (PlatformView is not null && VirtualView is Border border)
            {
                // Pressed uses alpha 0.5 and release uses 1.0; the color's own alpha is replaced,
                // not multiplied.
                double alpha = addAlpha ? 1.0d : 0.5d;
                var frame = border.Frame;
                var color = border.BackgroundColor;
                var backgroundColor = new CGColor(color.Red, color.Green, color.Blue, (float)alpha);
                var borderColor = (border.Stroke as SolidColorBrush)?.Color?.ToCGColor();
                // The radius is half the border height, which gives rounded ends; a height of 40
                // gives a radius of 20.
                var cornerRadius = (float)border.Height / 2;
                void RecursiveLayerUpdate(CALayer[] layers)
                {
                    if (layers is not null && layers.Length != 0)
                        foreach (var layer in layers)
                        {
                            // The search is depth first. The return only leaves the current level,
                            // so sibling layers at higher levels are still visited and can match
                            // too.
                            if ((layer.Frame is CGRect cgRect) && cgRect.ToRectangle().Equals(frame))
                            {
                                layer.BackgroundColor = backgroundColor;
                                // A stroke that is not a solid brush gives a null border color.
                                layer.BorderColor = borderColor;
                                layer.CornerRadius = cornerRadius;
                                return;
                            }
                            RecursiveLayerUpdate(layer.Sublayers);
                        }
                }
                RecursiveLayerUpdate(PlatformView.Layer.Sublayers);
            }
        }
    }
}
