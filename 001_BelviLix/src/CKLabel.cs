using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Stores the text inset and underline settings in fields; nothing in this class draws the
    /// underline or uses the inset (the iOS renderer does).
    /// </summary>
    public partial class CKLabel : Label
    {
        private double _textRightInset;
        private double _underlineWidth;
        /// <summary>
        /// Underline width, colour and spacing are kept even when this flag is false, so turning it
        /// back on reuses the earlier values.
        /// </summary>
        private bool _drawUnderline;
        private Color _underlineColor;
        private double _underlineSpacing;

        /// <summary>
        /// Gets or sets the right padding of text.
        /// </summary>
        /// <value>
        /// The right padding of text.
        /// </value>
        public double TextRightInset { get => _textRightInset; set { _textRightInset = value; } }

        /// <summary>
        /// Gets or sets the width of the underline.
        /// </summary>
        /// <value>
        /// The width of the underline.
        /// </value>
        public double UnderlineWidth { get => _underlineWidth; set { _underlineWidth = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [draw underline].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [draw underline]; otherwise, <c>false</c>.
        /// </value>
        public bool DrawUnderline { get => _drawUnderline; set { _drawUnderline = value; } }

        /// <summary>
        /// Gets or sets the color of the underline.
        /// </summary>
        /// <value>
        /// The color of the underline.
        /// </value>
        public Color UnderlineColor { get => _underlineColor; set { _underlineColor = value; } }

        /// <summary>
        /// Gets or sets the underline spacing.
        /// </summary>
        /// <value>
        /// The underline spacing.
        /// </value>
        public double UnderlineSpacing { get => _underlineSpacing; set { _underlineSpacing = value; } }

        public CKLabel() : base()
        {

        }
    }
}
