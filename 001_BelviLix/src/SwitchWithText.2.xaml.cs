/*
 * Shows a text label beside a switch. A tap on the gesture area flips the switch, and
 * ToggleCommand is handed to the switch rather than run here.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class SwitchWithText : global::Microsoft.Maui.Controls.ContentView
    {
      public SwitchWithText()
		{
			this.InitializeComponent();
		}

        public string Text { set => this.textLabel.Text = value; }

        public double FontSize { set => this.textLabel.FontSize = value; }

        public Command ToggleCommand { set => this.switcher.ToggleCommand = value; }

        public bool IsToggled { set => this.switcher.IsToggled = value; }

        /// <summary>
        /// Replaces the second column definition, so the grid needs at least two columns.
        /// </summary>
        public double SeparatorSpacing { set => this.grid.ColumnDefinitions[1] = new ColumnDefinition(value); }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            this.switcher.IsToggled = !this.switcher.IsToggled;
        }


    }
}
