/*
 * A tap recognizer that reports a touch's start and end: OnTouchesBegan fires on touch down, and
 * OnTouchesEnded fires once, on the first end, cancel or move that follows.
 */
using Foundation;
using System;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    internal class StartEndTapGestureRecognizer : UITapGestureRecognizer
    {
        public Action OnTouchesBegan;
        public Action OnTouchesEnded;

        /// <summary>
        /// Set on touch down and cleared on the first end event, so later moves or the final end do
        /// not call OnTouchesEnded again.
        /// </summary>
        private bool shouldExecuteOnTouchesEnded;

        /// <summary>
        /// These overrides do not call the base touch methods.
        /// </summary>
        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            OnTouchesBegan?.Invoke();
            shouldExecuteOnTouchesEnded = true;
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt)
        {
            ExecuteOnTouchesEnded();
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            ExecuteOnTouchesEnded();
        }

        /// <summary>
        /// Any finger movement counts as an end, so a drag releases the pressed state at once.
        /// </summary>
        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            ExecuteOnTouchesEnded();
        }

        private void ExecuteOnTouchesEnded()
        {
            if (shouldExecuteOnTouchesEnded)
            {
                shouldExecuteOnTouchesEnded = false;
                OnTouchesEnded?.Invoke();
            }

        }
    }
}
