using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The tint colour is only stored in a field; this class applies it nowhere.
    /// </summary>
    public class CKImage : Image
    {
        private Color _tintColor;
        // The bindable form of TintColor, for styles (Styles.EntryIcon_ImageStyle).
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CKImage), Color.Default, propertyChanged: (b, o, n) => ((CKImage)b).TintColor = (Color)n);

        /// <summary>
        /// Gets or sets the color of the tint.
        /// </summary>
        /// <value>
        /// The color of the tint.
        /// </value>
        public Color TintColor { get { return _tintColor; } set { _tintColor = value; } }

        public CKImage() : base()
        {

        }
    }
}
