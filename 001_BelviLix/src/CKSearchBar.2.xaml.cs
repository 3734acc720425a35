using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKSearchBar : Grid
    {
        /// <summary>
        /// Every setter writes straight into the named child elements, so InitializeComponent must
        /// run first or they would be null.
        /// </summary>
        public CKSearchBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>
        /// The search text.
        /// </value>
        public string SearchText
        {
            // Setters only push values to the inner entry and icon; there are no getters, so the
            // current text must be read from the entry itself.
            set { txtEntry.Text = value; }
        }

        /// <summary>
        /// Gets or sets the search text color.
        /// </summary>
        /// <value>
        /// The search text color.
        /// </value>
        public Color SearchTextColor
        {
            set { txtEntry.TextColor = value; }
        }

        /// <summary>
        /// Gets or sets the size of the search text font.
        /// </summary>
        /// <value>
        /// The size of the search text font.
        /// </value>
        public double SearchTextFontSize
        {
            set { txtEntry.FontSize = value; }
        }

        /// <summary>
        /// Gets or sets the search text font family.
        /// </summary>
        /// <value>
        /// The search text font family.
        /// </value>
        public string SearchTextFontFamily
        {
            set { txtEntry.FontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the search placeholder.
        /// </summary>
        /// <value>
        /// The search placeholder.
        /// </value>
        public string SearchPlaceholder
        {
            set { txtEntry.Placeholder = value; }
        }

        /// <summary>
        /// Gets or sets the color of the search placeholder.
        /// </summary>
        /// <value>
        /// The color of the search placeholder.
        /// </value>
        public Color SearchPlaceholderColor
        {
            set { txtEntry.PlaceholderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the search bar background.
        /// </summary>
        /// <value>
        /// The color of the search bar background.
        /// </value>
        public Color SearchBarBackgroundColor
        {
            // Colours the whole grid, not just the entry, so the icon area takes the same
            // background.
            set { this.BackgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the search icon.
        /// </summary>
        /// <value>
        /// The search icon.
        /// </value>
        public string SearchIcon
        {
            // A string is converted by Xamarin.Forms into an image source, usually read as a file
            // name.
            set { this.imgIcon.Source = value; }
        }

        /// <summary>
        /// Gets or sets the color of the search icon tint.
        /// </summary>
        /// <value>
        /// The color of the search icon tint.
        /// </value>
        public Color SearchIconTintColor
        {
            set { this.imgIcon.TintColor = value; }
        }

        /// <summary>
        /// Gets or sets the keyboard.
        /// </summary>
        /// <value>
        /// The keyboard.
        /// </value>
        public Keyboard Keyboard
        {
            // Changes the keyboard shown for the inner entry only.
            set { txtEntry.Keyboard = value; }
        }
    }
}
