/*
 * Forwards iOS keyboard show and hide notifications to a BindablePage as a height and an open
 * flag. Once the view has appeared, it also pushes the device into the page's orientation.
 * Keyboard observers are added in ViewWillAppear and removed in ViewWillDisappear, so the page
 * hears the keyboard only while it is on screen. A hide is reported after a 100 ms delay, and a
 * show that arrives in that window cancels the report through the shared LastEvent field.
 */
using BelviLix.Mobile.iOS.SDK.Renderers;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class BindablePageRenderer : PageRenderer
    {
        private enum KeyboardEventType
        {
            Unknown,
            Hide,
            Show
        }

        /// <summary>
        /// Tokens returned by the keyboard observers; null means not observing, and
        /// UnregisterAllObservers relies on that to skip removal.
        /// </summary>
        private NSObject _willChangeFrameNotificationObserver;
        private NSObject _willHideNotificationObserver;
        private CoreGraphics.CGRect _keyboardBounds;
        private System.Timers.Timer timer;
        /// <summary>
        /// Most recent keyboard event; the hide timer reads it to learn whether a show came after
        /// the hide.
        /// </summary>
        private KeyboardEventType LastEvent;

        public BindablePage Page => Element as BindablePage;

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            // ConvertOrientation yields null for any CKOrientation other than Portrait,
            // LandscapeLeft or LandscapeRight, and then the device orientation is left as it is.
            var convertedOrientation = ConvertOrientation(Page.Orientation);

            if (convertedOrientation != null)
            {
                var value = new NSNumber((int)convertedOrientation);
                // Writes the orientation through key-value coding on the current device, with the
                // enum value boxed as an NSNumber because key-value coding takes objects.
                UIDevice.CurrentDevice.SetValueForKey(value, new NSString("orientation"));
            }
        }

        private UIInterfaceOrientation? ConvertOrientation(CKOrientation inOrientation)
        {
            UIInterfaceOrientation? toReturn = null;
            switch (inOrientation)
            {
                case CKOrientation.Portrait:
                    toReturn = UIInterfaceOrientation.Portrait;
                    break;
                case CKOrientation.LandscapeLeft:
                    toReturn = UIInterfaceOrientation.LandscapeLeft;
                    break;
                case CKOrientation.LandscapeRight:
                    toReturn = UIInterfaceOrientation.LandscapeRight;
                    break;
            }

            return toReturn;
        }

        private UIInterfaceOrientationMask? ConvertOrientationMask(CKOrientation inOrientation)
        {
            UIInterfaceOrientationMask? toReturn = null;

            switch (inOrientation)
            {
                case CKOrientation.Portrait:
                    toReturn = UIInterfaceOrientationMask.Portrait;
                    break;
                case CKOrientation.LandscapeLeft:
                    toReturn = UIInterfaceOrientationMask.LandscapeLeft;
                    break;
                case CKOrientation.LandscapeRight:
                    toReturn = UIInterfaceOrientationMask.LandscapeRight;
                    break;
            }

            return toReturn;
        }


        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Clearing first keeps a page that appears again from holding two observers for the
            // same notification.
            UnregisterAllObservers();

            this._willChangeFrameNotificationObserver = UIKeyboard.Notifications.ObserveWillShow(ShowHandler);
            _willHideNotificationObserver = UIKeyboard.Notifications.ObserveWillHide(HideHandler);
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
            UnregisterAllObservers();
        }

        private void ShowHandler(object sender, UIKeyboardEventArgs args)
        {
            LastEvent = KeyboardEventType.Show;
            // FrameEnd is the keyboard's frame when its animation finishes; its height is what the
            // page receives, and a zero height is reported as not open.
            _keyboardBounds = args.FrameEnd;

            if (Element is BindablePage page)
            {
                page.NotifyOnKeyboardEvent(_keyboardBounds.Size.Height, _keyboardBounds.Size.Height > 0);
            }
        }

        private void HideHandler(object sender, UIKeyboardEventArgs args)
        {
            LastEvent = KeyboardEventType.Hide;
            // Instead of reporting at once, waits 100 ms on a one-shot timer (AutoReset is false),
            // so a hide followed quickly by a show does not report a close.
            timer = new System.Timers.Timer(100);
            timer.Elapsed += TimerCallback;
            timer.AutoReset = false;
            timer.Start();
        }

        private void TimerCallback(object sender, System.Timers.ElapsedEventArgs args)
        {
            // Skipped when a show arrived during the delay, because ShowHandler has set LastEvent
            // to Show.
            if (LastEvent == KeyboardEventType.Hide)
            {
                (Element as BindablePage)?.NotifyOnKeyboardEvent(0, false);
                timer?.Stop();
                timer?.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Tokens that are already null are passed over, so repeated calls only remove what is
        /// still registered.
        /// </summary>
        private void UnregisterAllObservers()
        {
            if (this._willChangeFrameNotificationObserver != null) NSNotificationCenter.DefaultCenter.RemoveObserver(this._willChangeFrameNotificationObserver);
            if (this._willHideNotificationObserver != null) NSNotificationCenter.DefaultCenter.RemoveObserver(this._willHideNotificationObserver);

            this._willChangeFrameNotificationObserver = null;
            this._willHideNotificationObserver = null;
        }
    }
}
