/*
 * Checkbox row built from a framed box, a check image and a message label, configured through
 * set-only properties that write straight to those children. The checked and unchecked colors
 * write the same frame properties, so whichever setter runs last determines the shown color.
 * BooleanTrigger passes the state to ApplyTrueFalseTemplate, and toggleFrame's command receives
 * taps.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextWithCheckbox : CKGrid
    {
        public bool BooleanTrigger
        {
            set
            {
                ApplyTrueFalseTemplate(value);
            }
        }

        public string CheckboxMessage
        {
            set
            {
                checkboxMessageLabel.Text = value;
            }
        }

        public Color CheckedBackgroundColor
        {
            set
            {
                // Shares CustomFrame.BackgroundColorProperty with UncheckedBackgroundColor, so the
                // two setters overwrite each other.
                checkboxContainer.SetValue(CustomFrame.BackgroundColorProperty, value);
            }
        }

        public Color UncheckedBackgroundColor
        {
            set
            {
                if (value != null)
                {
                    checkboxContainer.SetValue(CustomFrame.BackgroundColorProperty, value);
                }
            }
        }

        public Color CheckedBorderColor
        {
            set
            {
                // Shares CustomFrame.OutlineColorProperty with UncheckedBorderColor; the later
                // assignment is the one shown.
                checkboxContainer.SetValue(CustomFrame.OutlineColorProperty, value);
            }
        }

        public Color UncheckedBorderColor
        {
            set
            {
                if (value != null)
                {
                    checkboxContainer.SetValue(CustomFrame.OutlineColorProperty, value);
                }
            }
        }

        /// <summary>
        /// The command is attached to toggleFrame rather than the checkbox container, so the
        /// tappable area is whatever toggleFrame covers.
        /// </summary>
        public Command ToggleCommand
        {
            set
            {
                toggleFrame.Command = value;
            }
        }

        public Color TextColor
        {
            set
            {
                checkboxMessageLabel.TextColor = value;
            }
        }

        public double FontSize
        {
            set
            {
                checkboxMessageLabel.FontSize = value;
            }
        }

        public string FontFamily
        {
            set
            {
                // The font family is applied through CustomLabel.FontFamilyProperty with SetValue
                // rather than a direct property.
                checkboxMessageLabel.SetValue(CustomLabel.FontFamilyProperty, value);
            }
        }

        public double CheckboxSize
        {
            set
            {
                // Writes one value to both width and height to keep the box square; 24 gives a 24
                // by 24 frame.
                checkboxContainer.SetValue(CustomFrame.WidthRequestProperty, value);
                checkboxContainer.SetValue(CustomFrame.HeightRequestProperty, value);
            }
        }

        public double CheckboxImageSize
        {
            set
            {
                // Sizes the check image separately from the frame, so the image can be smaller
                // than its box.
                checkImage.WidthRequest = value;
                checkImage.HeightRequest = value;
            }
        }

        public TextWithCheckbox()
        {
            InitializeComponent();
        }
    }
}
