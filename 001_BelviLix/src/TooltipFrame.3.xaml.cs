/*
 * A tappable frame that asks the assigned TooltipMessageFrame to show the stored message,
 * positioned relative to this frame; ClickCommand goes to the same tap recognizer.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

namespace BelviLix
{
    public partial class TooltipFrame : global::Microsoft.Maui.Controls.ContentView
    {
        private TooltipMessageFrame tooltipMessageFrame;

        private string tooltipMessage;

        public Command ClickCommand
        {
            set => TapGestureRecognizer.Command = value;
        }

        public TooltipMessageFrame TooltipMessageFrame { set => this.tooltipMessageFrame = value; }

        public string TooltipMessage { set => this.tooltipMessage = value; }

        public TooltipFrame()
        {
            this.InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
            // TooltipMessageFrame must be assigned before the first tap; if TooltipMessage was
            // never set, null is passed.
            this.tooltipMessageFrame.TranslateToTooltip(this, this.tooltipMessage);
        }


    }
}
