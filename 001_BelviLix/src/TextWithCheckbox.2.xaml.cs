/*
 * Wraps a checkbox control and a label in one grid. Every property is write-only and forwards its
 * value: checkbox state, message, colors, sizes and command go to textCheckboxControl, while text
 * color, font size and font family go to tooltipLabel. Nothing is kept here, so values can't be
 * read back and the latest write wins.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class TextWithCheckbox : CKGrid
    {
        /// <summary>
        /// Assigns without reading or comparing, so writing the same value again still reaches the
        /// inner control.
        /// </summary>
        public bool BooleanTrigger
        {
            set => this.textCheckboxControl.BooleanTrigger = value;
        }

        public string CheckboxMessage
        {
            set => this.textCheckboxControl.CheckboxMessage = value;
        }

        public Color CheckedBackgroundColor
        {
            set => this.textCheckboxControl.CheckedBackgroundColor = value;
        }

        public Color UncheckedBackgroundColor
        {
            set => this.textCheckboxControl.UncheckedBackgroundColor = value;
        }

        public Color CheckedBorderColor
        {
            set => this.textCheckboxControl.CheckedBorderColor = value;
        }

        public Color UncheckedBorderColor
        {
            set => this.textCheckboxControl.UncheckedBorderColor = value;
        }

        public Command ToggleCommand
        {
            set => this.textCheckboxControl.ToggleCommand = value;
        }

        public Color TextColor
        {
            set => this.tooltipLabel.TextColor = value;
        }

        public double FontSize
        {
            set => this.tooltipLabel.FontSize = value;
        }

        public string FontFamily
        {
            set => this.tooltipLabel.FontFamily = value;
        }

        public double CheckboxSize
        {
            set => this.textCheckboxControl.CheckboxSize = value;
        }

        public double CheckboxImageSize
        {
            set => this.textCheckboxControl.CheckboxImageSize = value;
        }

        public TextWithCheckbox()
		{
			this.InitializeComponent();
		}


    }
}
