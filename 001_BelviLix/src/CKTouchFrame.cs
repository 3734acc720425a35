/*
 * Turns a begin/end pair of touch callbacks into one ActionToInvoke call with the touch
 * coordinates. Whoever raises OnClickBegin and OnClickEnd supplies the coordinates; both handlers
 * store them in LastX/LastY. The end handler then runs an internal Command that invokes the action
 * with the stored point and the frame, then clears the point. The constructor strips padding,
 * margin, shadow, corners and background.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// CKTouchFrame, custom extented implementation of the touch event with abilities to pass touch location to the client
    /// </summary>
    /// <seealso cref="Xamarin.Forms.Frame" />
    public class CKTouchFrame : Frame
    {
        /// <summary>
        /// These are plain delegate properties, not events: assigning a new handler replaces the
        /// ones the constructor added with +=.
        /// </summary>
        public CKTouchFrameEventHandler OnClickBegin { get; set; }
        public CKTouchFrameEventHandler OnClickEnd { get; set; }

        public static readonly BindableProperty ActionToInvokeProperty
            = BindableProperty.Create("ActionToInvoke", typeof(Action<float, float, object>), typeof(CKTouchFrame), null, BindingMode.OneWay, null);

        public Action<float, float, object> ActionToInvoke
        {
            get => (Action<float, float, object>)base.GetValue(ActionToInvokeProperty);
            set => base.SetValue(ActionToInvokeProperty, value);
        }

        private Command InternalCKTouchFrameCommand { get; }

        private float? LastX { get; set; }

        private float? LastY { get; set; }

        public CKTouchFrame()
        {
            Padding = 0;
            Margin = 0;
            HasShadow = false;
            CornerRadius = 0;
            BackgroundColor = Color.Transparent;
            InternalCKTouchFrameCommand = new Command(HandleInternalCKTouchFrame);
            this.OnClickBegin += ClickBegin_Handler;
            this.OnClickEnd += ClickEnd_Handler;
        }

        private void ClickBegin_Handler(object sender, CKTouchFrameEventArgs e)
        {
            this.LastX = e.ClickX;
            this.LastY = e.ClickY;
        }

        private void ClickEnd_Handler(object sender, CKTouchFrameEventArgs e)
        {
            // End coordinates, even null ones, overwrite the begin values, so the action receives
            // the release point.
            this.LastX = e.ClickX;
            this.LastY = e.ClickY;
            this.InternalCKTouchFrameCommand.Execute(null);
        }

        private void HandleInternalCKTouchFrame()
        {
            // If either coordinate is null the action is skipped, but the point is still cleared.
            if (this.LastX != null && this.LastY != null)
            {
                this.ActionToInvoke?.Invoke((float)this.LastX, (float)this.LastY, this);
            }

            this.LastX = null;
            this.LastY = null;
        }
    }

    public class CKTouchFrameEventArgs
    {
        public float? ClickX { get; set; }
        public float? ClickY { get; set; }
    }
}
