using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKSelector2 : ContentView
    {
        /// <summary>
        /// Kept only in this field; this class never runs it.
        /// </summary>
        private Command _clickCommand;

        public string Text
        {
            set
            {
                _txtText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>
        /// The color of the text.
        /// </value>
        public Color TextColor { set { _txtText.TextColor = value; } }
        
        /// <summary>
        /// Gets or sets the size of the text font.
        /// </summary>
        /// <value>
        /// The size of the text font.
        /// </value>
        public double TextFontSize { set { _txtText.FontSize = value;} }
        /// <summary>
        /// Gets or sets the text font family.
        /// </summary>
        /// <value>
        /// The text font family.
        /// </value>
        public string TextFontFamily {
            set { _txtText.FontFamily = value; }
        }
        /// <summary>
        /// Gets or sets the placeholder.
        /// </summary>
        /// <value>
        /// The placeholder.
        /// </value>
        public string Placeholder { set { _txtPlaceHolder.Text = value; } }
        /// <summary>
        /// Gets or sets the color of the placeholder.
        /// </summary>
        /// <value>
        /// The color of the placeholder.
        /// </value>
        public Color PlaceholderColor { set { _txtPlaceHolder.TextColor = value; } }
        /// <summary>
        /// Gets or sets the size of the placeholder font.
        /// </summary>
        /// <value>
        /// The size of the placeholder font.
        /// </value>
        public double PlaceholderFontSize { set { _txtPlaceHolder.FontSize = value; } }

        /// <summary>
        /// Gets or sets the placeholder font family.
        /// </summary>
        /// <value>
        /// The placeholder font family.
        /// </value>
        public string PlaceholderFontFamily {
            set { _txtPlaceHolder.FontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the size of the title font.
        /// </summary>
        /// <value>
        /// The size of the title font.
        /// </value>
        public double TitleFontSize { set { _txtTitle.FontSize = value; } }
        /// <summary>
        /// Gets or sets a value indicating whether [draw underline].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [draw underline]; otherwise, <c>false</c>.
        /// </value>
        public bool DrawUnderline {
            set {
                _drawUnderline = value;
                // Setting the underline, even to false, also resets the margin to 5 on every side,
                // overriding any margin set earlier.
                this.Margin = new Thickness(5, 5, 5, 5);
            }
        }

        /// <summary>
        /// Gets or sets the underline spacing.
        /// </summary>
        /// <value>
        /// The underline spacing.
        /// </value>
        public double UnderlineSpacing {
            set {
                // Like DrawUnderline, this also forces a margin of 5 on every side.
                this._underlineSpacing = value;
                this.Margin = new Thickness(5, 5, 5, 5);
            }
        }

        /// <summary>
        /// Gets or sets the color of the underline.
        /// </summary>
        /// <value>
        /// The color of the underline.
        /// </value>
        public Color UnderlineColor { set { _underlineColor = value; } }



        /// <summary>
        /// Gets or sets the click command.
        /// </summary>
        /// <value>
        /// The click command.
        /// </value>
        public Command ClickCommand {
            set { _clickCommand = value; }
        }

        /// <summary>
        /// Gets or sets the color of the background disabled.
        /// </summary>
        /// <value>
        /// The color of the background disabled.
        /// </value>
        public Color BackgroundColorDisabled
        {
            set { _backgroundColorDisabled = value; }
        }

        /// <summary>
        /// Private, so only this class can change the colour restored when the control is enabled
        /// again.
        /// </summary>
        private Color CachedBackgroundColor { set { _cachedBackgroundColor = value; } }

        public CKSelector2()
        {
            // Setters write to named children, so markup must load before they are used.
            InitializeComponent();
        }

        protected override void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case "IsEnabled":
                    // Same enable and disable colour swap as CKSelector; the background follows
                    // every IsEnabled change.
                    if (IsEnabled)
                        BackgroundColor = _cachedBackgroundColor;
                    else
                        BackgroundColor = _backgroundColorDisabled;
                    break;
            }
        }
    }
}
