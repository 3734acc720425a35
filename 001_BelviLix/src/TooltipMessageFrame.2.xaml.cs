/*
 * Shows a message bubble with a small pointer, placed relative to a TooltipFrame.
 * TranslateToTooltip sets the text and starts an async void positioning pass, so it returns before
 * placement finishes. The close tap handler hides the bubble again.
 */
#pragma warning disable CS9269

#pragma warning disable XC0022

#nullable disable

using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace BelviLix
{
    public partial class TooltipMessageFrame : global::BelviLix.CKGrid
    {
        public global::Microsoft.Maui.Thickness EdgeSpacing { set => this.root.Padding = value; }

        public TooltipMessageFrame()
        {
            this.InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName is not null and not "x:true")
                base.OnPropertyChanged(propertyName);
        }

        internal void TranslateToTooltip(TooltipFrame tooltipFrame, string tooltipMessage)
        {
            this.messageLabel.Text = tooltipMessage;
            this.InternalTranslateToTooltip(tooltipFrame);
        }

        private async void InternalTranslateToTooltip(TooltipFrame tooltipFrame)
        {
            // Yields before reading widths, so the reads run after this call has returned and
            // after the new text has been set.
            await Task.Delay(1);
            float width = (float)this.Width;
            float messageCenter = width / 2f - (float)this.messageFrame.Margin.Left - (float)this.Padding.Left;
            float tooltipCenter = (float)(tooltipFrame.Width / 2.0) - (float)tooltipFrame.Margin.Left;
            // Uses the margin from before this reassignment. For example, with width 300, padding
            // 10, no margins and tooltip width 40, tooltipCenter is 20, messageLeft is 20-150-10 =
            // -140 and messageCenter is 140.
            double messageLeft = tooltipCenter - width / 2f - (float)this.messageFrame.Margin.Left - (float)this.Padding.Left;
            this.messageFrame.Margin = new Thickness(messageLeft, 0.0, 0.0, 0.0);
            this.IsVisible = true;
            await Task.Delay(1);
            // With pointer width 20 and no pointer margin, this gives 140-10-10 = 120.
            double pointerLeft = messageCenter - (float)(this.smallPointerFrame.Width / 2.0) - (float)this.smallPointerFrame.Margin.Left - (float)this.Padding.Left;
            this.smallPointerFrame.Margin = new Thickness(pointerLeft, 0.0, 0.0, 0.0);
            this.IsVisible = true;
            await Task.Delay(1);
        }

        private void CloseTooltipMessageFrame(object sender, TappedEventArgs e)
        {
            this.IsVisible = false;
        }


    }
}
