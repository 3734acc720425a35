/*
 * Positions and shows the tooltip message on the MFA setup page. When a tip frame's visibility
 * changes, the message text is chosen according to whether the view model is in SMS or software
 * MFA mode. The message and mask frames are then placed next to the tip and made to match its
 * visibility, and scrolling hides them.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SetupMFAPage : BindableNavigablePage<SetupMFAViewModel>
    {
        private void ToolTipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TooltipFrame.IsVisible))
            {
                TooltipFrame tooltipFrame = sender as TooltipFrame;

                // If neither mode is set, nothing is updated, so the mask and message keep their
                // previous visibility.
                if (ViewModel.IsSMSMFA)
                {
                    ShowTooltipMessageFrame(tooltipFrame, ViewModel.GetSmsTipMessage());
                }
                else if (ViewModel.IsSoftwareMFA)
                {
                    ShowTooltipMessageFrame(tooltipFrame, ViewModel.GetSoftwareTipMessage());
                }
            }
        }

        private void ShowTooltipMessageFrame(TooltipFrame tooltipFrame, string message)
        {
            if (tooltipFrame != null)
            {
                if (tooltipFrame.IsVisible)
                {
                    TooltipMessageLabel.Text = message;

                    // x is the tip's offset plus its width over LeftFrameXPosition minus the
                    // layout's left padding, then moved left by half of DefaultTooltipLeft; y adds
                    // the tip's height over LeftFrameYPosition to its offset.
                    var xTipPosition = tooltipFrame.TranslationX +
                                       tooltipFrame.Width / Constants.Ui.LeftFrameXPosition -
                                       TooltipLayout.Padding.Left;
                    var yTipPosition = tooltipFrame.TranslationY +
                                       tooltipFrame.Height / Constants.Ui.LeftFrameYPosition;

                    TooltipMessageFrame.TranslationX =
                        xTipPosition - Constants.Ui.DefaultTooltipLeft / 2;
                    TooltipMessageFrame.TranslationY = yTipPosition;
                }

                MaskFrame.IsVisible = TooltipMessageFrame.IsVisible = tooltipFrame.IsVisible;
            }
        }

        private void CKScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            MaskFrame.IsVisible = TooltipMessageFrame.IsVisible = false;
        }
    }
}
