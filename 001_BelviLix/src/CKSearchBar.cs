/*
 * A Grid-based search bar whose text, font, placeholder, color, icon and keyboard settings are
 * write-only properties that ignore their values. Its child views come from markup through
 * InitializeComponent.
 */
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public partial class CKSearchBar : Grid
    {
        public string SearchText
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color SearchTextColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public double SearchTextFontSize
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public string SearchTextFontFamily
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public string SearchPlaceholder
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color SearchPlaceholderColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color SearchBarBackgroundColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public string SearchIcon
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color SearchIconTintColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        /// <summary>
        /// The property shares its name with its type, Keyboard; C# resolves each use of that name
        /// by context.
        /// </summary>
        public Keyboard Keyboard
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public CKSearchBar()
        {
            // InitializeComponent builds the child views declared in the markup half of this
            // partial class. It must run in the constructor before any code touches those views.
            InitializeComponent();
        }
    }
}
