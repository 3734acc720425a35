using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The tint colour is only stored in a field; this class applies it nowhere.
    /// </summary>
    public partial class CKImage : Image
    {
        private Color _tintColor;

        /// <summary>
        /// Gets or sets the color of the tint.
        /// </summary>
        /// <value>
        /// The color of the tint.
        /// </value>
        public Color TintColor { get => _tintColor; set { _tintColor = value; } }

        public CKImage() : base()
        {

        }
    }
}
