/*
 * Draws a custom switch on a plain UIView using track and thumb layers owned by a CKSwitch. On
 * connect the layers are sized, colored and added, and a tap recognizer flips IsToggled and
 * recomputes the layout. IsOn mapping recomputes the track frame and thumb position, and the color
 * mappings repaint the layers. Views that are not a CKSwitch get no drawing.
 */
using CoreAnimation;
using CoreGraphics;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    public class CKSwitchHandler : ViewHandler<Microsoft.Maui.Controls.Switch, UIView>
    {
        public static IPropertyMapper<ISwitch, CKSwitchHandler> Mapper = new PropertyMapper<ISwitch, CKSwitchHandler>(ViewMapper)
        {
            [nameof(ISwitch.IsOn)] = MapIsOn,
            [nameof(ISwitch.ThumbColor)] = MapThumbColor,
            [nameof(ISwitch.TrackColor)] = MapTrackColor,
        };

        public CKSwitchHandler() : base(Mapper)
        {
        }

        protected override UIView CreatePlatformView()
        {
            // A bare view; all visuals come from the CKSwitch layers added in ConnectHandler.
            return new UIView();
        }

        public static void MapIsOn(CKSwitchHandler handler, ISwitch view)
        {
            handler.UpdateToggleState();
        }

        public static void MapThumbColor(CKSwitchHandler handler, ISwitch view)
        {
            // Only a CKSwitch has the layers to paint; any other ISwitch is ignored.
            if (view is CKSwitch)
            {
                ((CKSwitch)view).ThumbCALayer.BackgroundColor = ((CKSwitch)view).ThumbColor.ToCGColor();
            }
        }

        public static void MapTrackColor(CKSwitchHandler handler, ISwitch view)
        {
            if (view is CKSwitch)
            {
                ((CKSwitch)view).TrackLayer.BackgroundColor = ((CKSwitch)view).TrackColor.ToCGColor();
            }
        }

        private void OnToggleTapped()
        {
            if (VirtualView != null)
            {
                // Flips the virtual view's state before the layers are recomputed explicitly
                // below.
                VirtualView.IsToggled = !VirtualView.IsToggled;
            }

            UpdateToggleState();
        }

        protected override void ConnectHandler(UIView platformView)
        {
            // Base connect runs first so VirtualView and PlatformView are available. The layers
            // are then sized before being added as sublayers.
            base.ConnectHandler(platformView);

            UpdateToggleState();
            if (VirtualView is CKSwitch ckSwitch)
            {
                PlatformView.Layer.AddSublayer(ckSwitch.TrackLayer);
                PlatformView.Layer.AddSublayer(ckSwitch.ThumbCALayer);
            }
            // The whole view is the tap target; any tap toggles the switch.
            PlatformView.AddGestureRecognizer(new UITapGestureRecognizer(() => OnToggleTapped()));
        }

        private void UpdateToggleState()
        {
            if (VirtualView is not CKSwitch ckSwitch)
            {
                return;
            }

            if (ckSwitch.TrackLayer != null)
            {
                // The track fills the requested width and height. Its corner radius is half the
                // width, for example 25 for a width of 50.
                ckSwitch.TrackLayer.Frame = new CGRect(0, 0, ckSwitch.WidthRequest, ckSwitch.HeightRequest);
                ckSwitch.TrackLayer.BackgroundColor = ckSwitch.TrackColor.ToCGColor();
                ckSwitch.TrackLayer.CornerRadius = (nfloat)(ckSwitch.WidthRequest / 2);
            }

            if (ckSwitch.ThumbCALayer != null)
            {
                ckSwitch.ThumbCALayer.BackgroundColor = ckSwitch.ThumbColor.ToCGColor();
                // Half the thumb size makes the thumb round, for example radius 12 for size 24.
                ckSwitch.ThumbCALayer.CornerRadius = ckSwitch.ThumbSize / 2;
                AnimateThumbToPosition(ckSwitch.IsToggled);
            }
        }

        private void AnimateThumbToPosition(bool isToggled)
        {
            if (VirtualView is CKSwitch ckSwitch && ckSwitch.ThumbCALayer != null)
            {
                // With width 50, thumb size 24 and padding 2, the thumb sits at x = 50 - 24 - 2 =
                // 24 when on and at x = (24 + 2) / 2 = 13 when off.
                nfloat thumbXPosition = isToggled ?
                    (nfloat)((ckSwitch.WidthRequest - ckSwitch.ThumbSize - ckSwitch.ThumbPadding)) :
                    (nfloat)((ckSwitch.ThumbSize + ckSwitch.ThumbPadding) / 2);

                // With height 30, size 24 and padding 2, y = (30 - (24 - 2)) / 2 = 4.
                float yPosition = ((float)ckSwitch.HeightRequest - (ckSwitch.ThumbSize - ckSwitch.ThumbPadding)) / 2;

                var newFrame = new CGRect(thumbXPosition, yPosition, ckSwitch.ThumbSize, ckSwitch.ThumbSize);

                // The frame is assigned directly, so the thumb takes its new position from this
                // frame.
                ckSwitch.ThumbCALayer.Frame = newFrame;
            }
        }
    }
}
