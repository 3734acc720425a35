/*
 * Overrides the scroll view handler's scroll-to command so requests set the native content offset
 * directly. It also caps the scroll view's maximum height when the handler connects.
 */
using CoreGraphics;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKScrollViewHandler : ScrollViewHandler
    {
        /// <summary>
        /// Builds on the base command mapper, so only RequestScrollTo is replaced and other
        /// commands keep their base behavior.
        /// </summary>
        public static new CommandMapper<IScrollView, IScrollViewHandler> CommandMapper = new CommandMapper<IScrollView, IScrollViewHandler>(ScrollViewHandler.CommandMapper)
        {
            [nameof(IScrollView.RequestScrollTo)] = MapRequestScrollTo,
        };

        public CKScrollViewHandler() : base(Mapper, CommandMapper)
        {
        }

        public static new void MapRequestScrollTo(IScrollViewHandler handler, IScrollView scrollView, object args)
        {
            // Defaults keep the current offset with no animation, so arguments that are not a
            // ScrollToRequest scroll nowhere.
            bool animated = false;
            var mauiView = handler.PlatformView;
            double x = mauiView.ContentOffset.X;
            double y = mauiView.ContentOffset.Y;

            switch (args)
            {
                case ScrollToRequest request:
                    x = request.HorizontalOffset;
                    y = request.VerticalOffset;
                    // An Instant request sets the offset immediately; otherwise the move is
                    // animated.
                    animated = !request.Instant;
                    break;
            }

            mauiView.SetContentOffset(new CGPoint(x, y), animated);
        }

        protected override void ConnectHandler(UIKit.UIScrollView platformView)
        {
            if (VirtualView is Microsoft.Maui.Controls.ScrollView scrollView)
            {
                // Applied before the base connect, so any ScrollView using this handler is limited
                // to a 1000-unit height.
                scrollView.MaximumHeightRequest = 1000;
            }

            base.ConnectHandler(platformView);
        }
    }
}
