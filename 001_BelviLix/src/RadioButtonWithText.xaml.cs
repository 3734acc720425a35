/*
 * A tappable circular radio indicator with a label; its fill and border colours are chosen from
 * four stored colours according to isToggled. Tapping flips IsToggled, and the IsToggled setter
 * repaints the frame from the checked or unchecked pair. The unchecked colour setters repaint at
 * once when the button is not toggled. The checked colour setters only store their value, which
 * takes effect at the next IsToggled assignment.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class RadioButtonWithText : Grid
    {
        bool isToggled;
        Color radioButtonCheckedColor;
        Color radioButtonUnheckedColor;
        Color radioButtonCheckedBorderColor;
        Color radioButtonUncheckedBorderColor;

        public RadioButtonWithText()
        {
            InitializeComponent();

            PropertyChanged += RadioButtonWithText_PropertyChanged;
        }

        /// <summary>
        /// A change raised on this control under the property name Primary or Secondary resets all
        /// four colours from Constants.Primary and white.
        /// </summary>
        void RadioButtonWithText_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Constants.Primary)) || e.PropertyName.Equals(nameof(Constants.Secondary)))
            {
                ChangedRadioButtonColors();
            }
        }

        public string Text { set => RadioButtonWithTextLabel.Text = value; }

        /// <summary>
        /// The setter repaints even when the value is unchanged, which is how newly stored checked
        /// colours get applied.
        /// </summary>
        public bool IsToggled
        {
            get => isToggled;
            set
            {
                isToggled = value;

                RadioButtonFrame.BackgroundColor = value ? RadioButtonCheckedColor : RadioButtonUnheckedColor;
                RadioButtonFrame.BorderColor = value ? RadioButtonCheckedBorderColor : RadioButtonUncheckedBorderColor;
            }
        }

        public double SeparatorSpacing { set => SeparatorLine.WidthRequest = value; }

        public bool IsSeparatorVisible { set => SeparatorContainer.IsVisible = value; }

        public double RadioButtonAndTextSpacing { set => RadioButtonContainer.Spacing = value; }

        /// <summary>
        /// Width and height are set equal and the corner radius to half of that, so the frame is
        /// drawn as a circle; size 24 gives radius 12.
        /// </summary>
        public double RadioButtonSize
        {
            set
            {
                RadioButtonFrame.WidthRequest = value;
                RadioButtonFrame.HeightRequest = value;

                CalculateRadioButtonFrameCornerRadius();
            }
        }

        public Color RadioButtonCheckedColor
        {
            get => radioButtonCheckedColor;
            set
            {
                radioButtonCheckedColor = value;
            }
        }

        public Color RadioButtonUnheckedColor
        {
            get => radioButtonUnheckedColor;
            set
            {
                radioButtonUnheckedColor = value;

                if (IsToggled == false)
                {
                    RadioButtonFrame.BackgroundColor = value;
                }
            }
        }

        public Color RadioButtonCheckedBorderColor
        {
            get => radioButtonCheckedBorderColor;
            set
            {
                radioButtonCheckedBorderColor = value;
            }
        }

        public Color RadioButtonUncheckedBorderColor
        {
            get => radioButtonUncheckedBorderColor;
            set
            {
                radioButtonUncheckedBorderColor = value;

                if (IsToggled == false)
                {
                    RadioButtonFrame.BorderColor = value;
                }
            }
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            IsToggled = !IsToggled;
        }

        /// <summary>
        /// The checked state is a Primary fill with a white border, and the unchecked state is the
        /// reverse. While toggled, the new checked pair shows only after the next IsToggled
        /// assignment.
        /// </summary>
        void ChangedRadioButtonColors()
        {
            RadioButtonCheckedColor = Constants.Primary;
            RadioButtonUnheckedColor = Color.White;
            RadioButtonCheckedBorderColor = Color.White;
            RadioButtonUncheckedBorderColor = Constants.Primary;
        }

        void CalculateRadioButtonFrameCornerRadius()
        {
            RadioButtonFrame.CornerRadius = (float)(RadioButtonFrame.WidthRequest / 2);
        }
    }
}
