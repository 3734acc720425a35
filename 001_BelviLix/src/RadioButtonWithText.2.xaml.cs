/*
 * Lays out a tappable radio mark beside a text label with an optional dot separator. The four
 * color fields keep the checked and unchecked fill and border colors. ChangedRadioButtonColors
 * applies one pair according to gestureText.IsCheckBoxToggled at the moment a color is set. The
 * corner radius follows the same flag and is recomputed when the size changes or when a
 * notification named IsToggled or RadioButtonSize arrives.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class RadioButtonWithText : global::Microsoft.Maui.Controls.Grid
    {
        private Color radioButtonCheckedColor;

        private Color radioButtonUnheckedColor;

        private Color radioButtonCheckedBorderColor;

        private Color radioButtonUncheckedBorderColor;

        public RadioButtonWithText()
		{
			this.InitializeComponent();
		}

		private void RadioButtonWithText_PropertyChanged(
		object sender,
		global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only these two property names change the shape; other notifications are ignored.
			if (e.PropertyName == "IsToggled" || e.PropertyName == "RadioButtonSize")
				this.CalculateRadioButtonFrameCornerRadius();
		}

		public string Text { set => textLabel.Text = value; }

		public bool IsToggled { set => gestureText.IsToggled = value; }

		public double SeparatorSpacing { set => secondRowGrid.ColumnDefinitions[1] = new ColumnDefinition(value); }

		public bool IsSeparatorVisible { set => dotBoxView.IsVisible = value; }

		public double RadioButtonAndTextSpacing { set => secondRowGrid.ColumnDefinitions[0] = new ColumnDefinition(value); }

		/// <summary>
		/// Keeps the frame square, since height and width take the same value, before the radius is
		/// derived from that height.
		/// </summary>
		public double RadioButtonSize
		{
			set
			{
				this.radionButtonFrame.HeightRequest = value;
				this.radionButtonFrame.WidthRequest = value;
				this.CalculateRadioButtonFrameCornerRadius();
			}
		}

		public Color RadioButtonCheckedColor
		{
			set
			{
				this.radioButtonCheckedColor = value;
				ChangedRadioButtonColors();
			}
		}

		public Color RadioButtonUnheckedColor
		{
			set
			{
				this.radioButtonUnheckedColor = value;
				ChangedRadioButtonColors();
			}
		}

		public Color RadioButtonCheckedBorderColor
		{
			set
			{
				this.radioButtonCheckedBorderColor = value;
				ChangedRadioButtonColors();
			}
		}

		public Color RadioButtonUncheckedBorderColor
		{
			set
			{
				this.radioButtonUncheckedBorderColor = value;
				ChangedRadioButtonColors();
			}
		}

		private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// Flips the flag that the color and radius helpers read; it calls neither helper
			// itself.
			this.gestureText.IsCheckBoxToggled = !this.gestureText.IsCheckBoxToggled;
		}

		private void ChangedRadioButtonColors()
		{
			if (gestureText.IsCheckBoxToggled)
			{
				radionButtonFrame.BackgroundColor = radioButtonCheckedColor;
				radionButtonFrame.BorderColor = radioButtonCheckedBorderColor;
			}
			else
			{
				radionButtonFrame.BackgroundColor = radioButtonUnheckedColor;
				radionButtonFrame.BorderColor = radioButtonUncheckedBorderColor;
			}
		}

		private void CalculateRadioButtonFrameCornerRadius()
		{
			// Toggled gives a full circle with a radius of half the height; otherwise the radius
			// is a third of that, so size 30 gives 15 or 5. Without gestureText the untoggled
			// radius is used.
			if (radionButtonFrame != null && gestureText != null)
				if (this.gestureText.IsCheckBoxToggled)
					this.radionButtonFrame.CornerRadius = (float)(this.radionButtonFrame.HeightRequest / 2);
				else
					this.radionButtonFrame.CornerRadius = (float)(this.radionButtonFrame.HeightRequest / 2) / 3;
			else if (radionButtonFrame != null)
				this.radionButtonFrame.CornerRadius = (float)(this.radionButtonFrame.HeightRequest / 2) / 3;
		}


    }
}
