/*
 * Shows a title between left and right tappable arrows. The arrow commands run through the tap
 * recognizers, while the tap handlers only play a shrink-and-restore animation on the matching
 * frame.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix {
  public partial class LeftRightArrowControl : global::Microsoft.Maui.Controls.ContentView {
    public string Title { set => titleLabel.Text = value; }

    public Command LeftArrowClickCommand { set => LeftArrowTap.Command = value; }

    public Command RightArrowClickCommand { set => RightArrowTap.Command = value; }

    public LeftRightArrowControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Runs alongside the command set on LeftArrowTap and only animates.
		/// </summary>
		private void LeftArrow_Tapped(object sender, TappedEventArgs e)
		{
			this.leftFrame.ScaleTo(0.9, 50U);
			this.leftFrame.ScaleTo(1.0, 50U);
		}

		private void RightArrow_Tapped(object sender, TappedEventArgs e)
		{
			this.rightFrame.ScaleTo(0.9, 50U);
			this.rightFrame.ScaleTo(1.0, 50U);
		}


  }
}
