/*
 * Drives the tooltip overlay on the receipts settings page. Tooltip frames carry their text as a
 * command parameter. When one becomes visible, its message frame is positioned near it and shown
 * together with a mask frame, and scrolling hides both. On iOS, placement is handed to
 * AdjustTooltipToIPhones instead of the local arithmetic.
 */
using static BelviLix.Constants;
using BelviLix.Helpers;
using static BelviLix.Localization;
using BelviLix.Xam.Common.Constants;
using System;
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ReceiptsSettingsPage : BindableNavigablePage<ReceiptsSettingsViewModel>
    {
        private void SetTooltipClickCommands()
        {
            EnableEmailReceiptsTooltip.SetValue(TooltipFrame.CommandParameterProperty, Resources.TooltipEnableEmaiReceipts);
            EnableSmsReceiptsTooltip.SetValue(TooltipFrame.CommandParameterProperty, Resources.TooltipEnableSMSReceipts);
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            MaskFrame.IsVisible = TooltipMessageFrame.IsVisible = false;
        }

        /// <summary>
        /// Sets the long SMS description as the message text; on iOS it also calls
        /// AdjustTooltipToIPhones with the label height minus 56 and false, while elsewhere the
        /// position is left as it is.
        /// </summary>
        private void HandleEnableSMSReceiptsTooltipTap(object sender, EventArgs e)
        {
            TooltipMessageLabel.Text = Resources.TooltipLongSMSReceiptsDescription;

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                AdjustTooltipToIPhones(sender, TooltipMessageLabel.Height - 56, false);
            }
        }

        private void TooltipMessageFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsVisible changes are handled, and a sender that is not a TooltipFrame is
            // ignored.
            if (e.PropertyName == nameof(TooltipFrame.IsVisible))
            {
                TooltipFrame tooltipFrame = sender as TooltipFrame;

                if (tooltipFrame != null)
                {
                    if (tooltipFrame.IsVisible)
                    {
                        if (DeviceInfo.Platform == DevicePlatform.iOS)
                        {
                            AdjustTooltipToIPhones(sender, tooltipFrame.TooltipMessage.Height);
                        }
                        else
                        {
                            // x is the frame's offset plus its width divided by
                            // LeftFrameXPosition, less the layout's left padding, and the message
                            // is then shifted left by half of DefaultTooltipLeft; y adds the
                            // height divided by LeftFrameYPosition.
                            var xTipPosition = tooltipFrame.TranslationX +
                                               tooltipFrame.Width / Constants.Ui.LeftFrameXPosition -
                                               TooltipLayout.Padding.Left;
                            var yTipPosition = tooltipFrame.TranslationY +
                                               tooltipFrame.Height / Constants.Ui.LeftFrameYPosition;

                            TooltipMessageFrame.TranslationX =
                                xTipPosition - Constants.Ui.DefaultTooltipLeft / 2;
                            TooltipMessageFrame.TranslationY = yTipPosition;
                        }
                    }

                    // Mask and message follow the tip frame's visibility, so hiding the tip also
                    // hides both.
                    MaskFrame.IsVisible = TooltipMessageFrame.IsVisible = tooltipFrame.IsVisible;
                }
            }
        }
    }
}
