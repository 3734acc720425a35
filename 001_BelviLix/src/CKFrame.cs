using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A frame whose click lifecycle is driven through three handler slots set in the constructor;
    /// the properties only store values in fields, which the iOS renderer reads.
    /// </summary>
    public partial class CKFrame : Frame
    {
        private bool _enablePlatformBackgroundDrawing;
        private Thickness _shadowOffset;
        private float _shadowOpacity;
        private Color _shadowColor;
        private float _shadowRadius;
        private Color _backgroundColorClick;
        private Command _command;
        private CornerModeType _cornerMode;
        private EventHandler _onClickBegin;
        private EventHandler _onClickEnd;
        private EventHandler _onClickCanceled;
        private bool _isClicked;

        /// <summary>
        /// Gets or sets a value indicating whether [enable platform background drawing].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable platform background drawing]; otherwise, <c>false</c>.
        /// </value>
        public bool EnablePlatformBackgroundDrawing { set { _enablePlatformBackgroundDrawing = value; } }

        /// <summary>
        /// Gets or sets the shadow offset.
        /// </summary>
        /// <value>
        /// The shadow offset.
        /// </value>
        public Thickness ShadowOffset { get => _shadowOffset; set { _shadowOffset = value; } }

        /// <summary>
        /// Gets or sets the shadow opacity.
        /// </summary>
        /// <value>
        /// The shadow opacity.
        /// </value>
        public float ShadowOpacity { get => _shadowOpacity; set { _shadowOpacity = value; } }

        /// <summary>
        /// Gets or sets the color of the shadow.
        /// </summary>
        /// <value>
        /// The color of the shadow.
        /// </value>
        public Color ShadowColor { get => _shadowColor; set { _shadowColor = value; } }

        /// <summary>
        /// Gets or sets the shadow radius.
        /// </summary>
        /// <value>
        /// The shadow radius.
        /// </value>
        public float ShadowRadius { get => _shadowRadius; set { _shadowRadius = value; } }

        /// <summary>
        /// Sets the background color shown while clicked.
        /// </summary>
        public Color BackgroundColorClick { set { _backgroundColorClick = value; } }


        public Command Command { get => _command; set { _command = value; } }
        public CornerModeType CornerMode { get => _cornerMode; set { _cornerMode = value; } }

        /// <summary>
        /// Occurs when [click].
        /// </summary>
        public EventHandler OnClickBegin { get => _onClickBegin; set { _onClickBegin = value; } }

        /// <summary>
        /// Occurs when [click].
        /// </summary>
        public EventHandler OnClickEnd { get => _onClickEnd; set { _onClickEnd = value; } }

        /// <summary>
        /// Occurs when [click].
        /// </summary>
        public EventHandler OnClickCanceled { get => _onClickCanceled; set { _onClickCanceled = value; } }

        /// <summary>
        /// Control isClicked
        /// </summary>
        public bool IsClicked { set { _isClicked = value; } }

        /// <summary>
        /// The platform rounds only the CornerMode corners when platform background drawing is enabled.
        /// </summary>
        public bool CanDrawCorners() => _enablePlatformBackgroundDrawing;

        /// <summary>
        /// Initializes a new instance of the <see cref="CKFrame"/> class.
        /// </summary>
        public CKFrame()
        {
            // The constructor wires the handlers by assigning through the setters, so a later
            // assignment to OnClickBegin, OnClickCanceled or OnClickEnd replaces the default
            // behaviour rather than adding to it.
            OnClickBegin = ClickBegin_Handler;
            OnClickCanceled = ClickCanceled_Handler;
            OnClickEnd = ClickEnd_Handler;
        }

        /// <summary>
        /// Handles the ClickedBegin event.
        /// </summary>
        private void ClickBegin_Handler(object sender, EventArgs e)
        {
            // With no command the background is assigned to itself and left unchanged; only a
            // frame with a command switches to the click colour.
            if (_command == null)
                BackgroundColor = this.BackgroundColor;
            else
                this.BackgroundColor = _backgroundColorClick;
            // Set whether or not a command exists, so it marks the press, not that an action will
            // run.
            _isClicked = true;
        }

        /// <summary>
        /// Handles the OnClickCanceled event.
        /// </summary>
        private void ClickCanceled_Handler(object sender, EventArgs e)
        {
            // Assigns the current background back to itself, so a cancel does not undo the click
            // colour set in ClickBegin_Handler.
            BackgroundColor = this.BackgroundColor;
        }

        /// <summary>
        /// Handles the ClickedEnd event.
        /// </summary>
        private void ClickEnd_Handler(object sender, EventArgs a)
        {
            // Nothing runs when no command is set; the sender, not the frame, is passed as the
            // command parameter.
            _command?.Execute(sender);
        }
    }
}
