/*
 * Renders a BindablePopupPage as a modal view presented over the current content, with a clear
 * view and the page's default background color on the superview. The page's Orientation drives the
 * preferred and supported interface orientations. The device is pushed to that orientation when
 * the view loads and whenever the page raises OnGettingVisibleHandler, which is attached in
 * ViewWillAppear and detached in ViewWillDisappear. Keyboard will-show and will-hide notifications
 * are observed from the time an element is attached, and each is passed to the page as the
 * keyboard's end-frame height with an open flag.
 */
using System;
using BelviLix.Mobile.iOS.SDK.Renderers;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class BindablePopupPageRenderer : PageRenderer
    {
        public BindablePopupPage Page => Element as BindablePopupPage;

        /// <summary>
        /// Returns the page's orientation when it maps to a UIKit value; with no page or an
        /// unmapped orientation, the base renderer decides.
        /// </summary>
        public override UIInterfaceOrientation PreferredInterfaceOrientationForPresentation()
        {
            if (Page != null)
            {
                var uiInterfaceOrientation = ConvertOrientation(Page.Orientation);
                if (uiInterfaceOrientation != null)
                {
                    return uiInterfaceOrientation.Value;
                }
            }

            return base.PreferredInterfaceOrientationForPresentation();
        }

        /// <summary>
        /// Limits rotation to the single mask that matches the page's orientation, for example
        /// Portrait only, and falls back to the base when there is no mapping.
        /// </summary>
        public override UIInterfaceOrientationMask GetSupportedInterfaceOrientations()
        {
            if (Page != null)
            {
                var uiInterfaceOrientationMask = ConvertOrientationMask(Page.Orientation);

                if (uiInterfaceOrientationMask != null)
                {
                    return uiInterfaceOrientationMask.Value;
                }
            }

            return base.GetSupportedInterfaceOrientations();
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            if (Page != null)
            {
                // Paired with the removal in ViewWillDisappear, so the handler is attached only
                // while the popup is showing.
                Page.OnGettingVisibleHandler += OrientationSwitchHandler;
            }
            // The view itself is clear, so the color set on its superview, the page's
            // DefaultBackgroundColor, is what shows behind the popup content.
            View.BackgroundColor = UIColor.Clear;
            View.Superview.BackgroundColor = Page.DefaultBackgroundColor.ToUIColor();
        }

        public override void DidMoveToParentViewController(UIViewController parent)
        {
            base.DidMoveToParentViewController(parent);

            if (ParentViewController != null)
            {
                // OverCurrentContext keeps the presenting content on screen beneath the popup
                // instead of removing it during presentation.
                ParentViewController.ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext;
            }
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            if (Page != null)
            {
                Page.OnGettingVisibleHandler -= OrientationSwitchHandler;
            }
        }

        /// <summary>
        /// Re-applies the page's orientation to the device when the page signals it is becoming
        /// visible; unmapped orientations leave the device unchanged.
        /// </summary>
        void OrientationSwitchHandler(object sender, EventArgs a)
        {
            if (Page != null)
            {
                var convertedOrientation = ConvertOrientation(Page.Orientation);
                if (convertedOrientation != null)
                {
                    var value = new NSNumber((int)convertedOrientation);
                    UIDevice.CurrentDevice.SetValueForKey(value, new NSString("orientation"));
                }
            }
        }

        /// <summary>
        /// Applies the page's orientation once, when the view is first loaded and before any
        /// appearance.
        /// </summary>
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            if (Page != null)
            {
                var convertedOrientation = ConvertOrientation(Page.Orientation);
                if (convertedOrientation != null)
                {
                    var value = new NSNumber((int)convertedOrientation);
                    UIDevice.CurrentDevice.SetValueForKey(value, new NSString("orientation"));
                }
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

        /// <summary>
        /// Keyboard observer tokens; null means not registered, and both the register and
        /// unregister methods check for it.
        /// </summary>
        NSObject _keyboardShowObserver;
        NSObject _keyboardHideObserver;

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // Observers are registered when an element is attached and disposed when an element is
            // detached.
            if (e.NewElement != null)
            {
                RegisterForKeyboardNotifications();
            }

            if (e.OldElement != null)
            {
                UnregisterForKeyboardNotifications();
            }
        }

        private void RegisterForKeyboardNotifications()
        {
            // The null checks keep a second call from adding duplicate observers.
            if (_keyboardShowObserver == null)
                _keyboardShowObserver = UIKeyboard.Notifications.ObserveWillShow(OnKeyboardShow);

            if (_keyboardHideObserver == null)
                _keyboardHideObserver = UIKeyboard.Notifications.ObserveWillHide(OnKeyboardHide);
        }

        private void OnKeyboardShow(object sender, UIKeyboardEventArgs args)
        {
            NotifiOnKeyboardEvent(args, true);
        }

        private void OnKeyboardHide(object sender, UIKeyboardEventArgs args)
        {
            NotifiOnKeyboardEvent(args, false);
        }

        private void NotifiOnKeyboardEvent(UIKeyboardEventArgs args, bool isKeyboardOpen)
        {
            // Reads the end frame from the notification's user info. Show and hide use the same
            // height lookup, and only the flag tells them apart.
            var endFrameValue = (NSValue)args.Notification.UserInfo.ObjectForKey(new NSString(UIKeyboard.FrameEndUserInfoKey));
            var keyboardSize = endFrameValue.RectangleFValue.Size;

            if (Page != null)
            {
                Page.NotifyOnKeyboardEvent(keyboardSize.Height, isKeyboardOpen);
            }
        }

        private void UnregisterForKeyboardNotifications()
        {
            if (_keyboardShowObserver != null)
            {
                // Disposing the token returned by an Observe call ends that observation, and
                // nulling it lets RegisterForKeyboardNotifications subscribe again.
                _keyboardShowObserver.Dispose();
                _keyboardShowObserver = null;
            }

            if (_keyboardHideObserver != null)
            {
                _keyboardHideObserver.Dispose();
                _keyboardHideObserver = null;
            }
        }
    }
}
