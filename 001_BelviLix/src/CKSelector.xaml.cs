using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKSelector : CKFrame
    {
        /// <summary>
        /// Markup must load before any setter, because they write to _txtText, _txtPlaceHolder and
        /// _imgIcon.
        /// </summary>
        public CKSelector()
        {
            InitializeComponent();
        }

        public string Text
        {
            set
            {
                // Null and empty text both hide the text and switch the underline off; any other
                // value shows the text and forces the underline on, overriding an earlier
                // DrawUnderline of false.
                if (value == null || value == "")
                {
                    _txtText.IsVisible = false;
                    _drawUnderline = false;
                }
                else
                {
                    _txtText.IsVisible = true;
                    _drawUnderline = true;
                    // An empty value leaves the old text in the hidden label, since the text is
                    // only written in this branch.
                    _txtText.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the placeholder.
        /// </summary>
        /// <value>
        /// The placeholder.
        /// </value>
        public string Placeholder
        {
            set
            {
                _txtPlaceHolder.Text = value;
                // Non-empty text shows the placeholder, but null or empty does not hide it; use
                // IsPlaceholderVisible for that.
                if (value != null && value != "")
                {
                    _txtPlaceHolder.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [placeholder is vissible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [placeholder is vissible]; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlaceholderVisible
        {
            set { _txtPlaceHolder.IsVisible = value; }

        }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public string Icon
        {
            set { this._imgIcon.Source = value; }
        }

        /// <summary>
        /// Gets or sets the color of the icon.
        /// </summary>
        /// <value>
        /// The color of the icon.
        /// </value>
        public Color IconColor
        {
            set { this._imgIcon.TintColor = value; }
        }

        /// <summary>
        /// Gets or sets the height of the icon.
        /// </summary>
        /// <value>
        /// The height of the icon.
        /// </value>
        public double IconHeight
        {
            set { this._imgIcon.HeightRequest = value; }
        }

        /// <summary>
        /// Gets or sets the width of the icon.
        /// </summary>
        /// <value>
        /// The width of the icon.
        /// </value>
        public double IconWidth
        {
            set { this._imgIcon.WidthRequest = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [draw underline].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [draw underline]; otherwise, <c>false</c>.
        /// </value>
        public bool DrawUnderline
        {
            set { _drawUnderline = value; }
        }

        /// <summary>
        /// Gets or sets the color of the underline.
        /// </summary>
        /// <value>
        /// The color of the underline.
        /// </value>
        public Color UnderlineColor
        {
            set { _underlineColor = value; }
        }

        /// <summary>
        /// Gets or sets the underline spacing.
        /// </summary>
        /// <value>
        /// The underline spacing.
        /// </value>
        public double UnderlineSpacing
        {
            set { this._underlineSpacing = value; }
        }


        /// <summary>
        /// Gets or sets the click command.
        /// </summary>
        /// <value>
        /// The click command.
        /// </value>
        public Command ClickCommand
        {
            // Routed through the base Command, so clicks run it through CKFrame's click-end
            // handler.
            set { Command = value; }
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

        public string SecondPlaceholder
        {
            set {
                // Any value, even null or empty, makes the second placeholder visible.
                _txtSecondPlaceHolder.IsVisible = true;
                _txtSecondPlaceHolder.Text = value;
            }
        }
        

        protected override void OnPropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case "IsEnabled":
                    // Switches between the cached and disabled colours each time IsEnabled
                    // changes; the disabled colour only shows if it was set before the control is
                    // disabled.
                    if (IsEnabled)
                        BackgroundColor = _cachedBackgroundColor;
                    else
                        BackgroundColor = _backgroundColorDisabled;
                    break;
            }
        }
    }
}
