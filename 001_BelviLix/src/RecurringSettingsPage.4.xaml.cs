/*
 * Shows one shared floating tooltip above whichever help icon was tapped on the recurring settings
 * page, and hides it again on scroll or when the page goes away. Each tap handler passes its icon
 * view and a localized string to ShowTooltipMessageFrame, which fills followingTooltipFrame,
 * places it vertically from the icon's Y, stores the icon in selectedTooltipFrame and makes
 * TooltipMessageFrame visible. When a frame later reports a new Width,
 * TooltipMessageFrame_PropertyChanged uses that stored icon to limit the horizontal offset and
 * size the arrow spacer, so a tooltip must be shown before that handler does useful work.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BelviLix.Shared.Mobile.Localizations;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecurringSettingsPage : BindableNavigablePage<RecurringSettingsViewModel>, IKeyboardHandler
    {
        /// <summary>
        /// Written only by ShowTooltipMessageFrame and read in the Width handler; until a tooltip
        /// has been shown it holds nothing.
        /// </summary>
        View selectedTooltipFrame;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Paired with the removal in OnDisappearing, so each appearance adds exactly one
            // handler and the handlers don't pile up.
            ScrollView.Scrolled += ScrollView_Scrolled;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ScrollView.Scrolled -= ScrollView_Scrolled;

            // Keeps a tooltip from still being open when the page is shown again.
            TooltipMessageFrame.IsVisible = false;
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // Any scroll hides the tooltip, because its Y was computed from the icon's position at
            // tap time and would no longer line up.
            TooltipMessageFrame.IsVisible = false;
        }

        private void TooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!(sender is Frame selectedTooltip))
                return;

            if (e.PropertyName == nameof(Frame.Width))
            {
                // Converts pixels to device-independent units; for example, 1080 px at density
                // 2.75 gives about 392.7.
                var displayWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;

                // With X 300, stored icon width 40 and frame width 20: |40-20-300| = 280, then
                // 392.7-280-48 = 64.7, and Min gives 64.7.
                followingTooltipFrame.TranslationX = Math.Min(selectedTooltip.X, displayWidth - Math.Abs(selectedTooltipFrame.Width - selectedTooltip.Width - selectedTooltip.X) - 24 * 2);

                // The spacer fills the gap between the frame's X and the shifted bubble, so the
                // arrow stays under the tapped spot: 300-64.7 = 235.3.
                tooltipArrowLeftMargin.WidthRequest = selectedTooltip.X - followingTooltipFrame.TranslationX;
            }
        }

        #region IKeyboardHandler
        void SetClickCommands()
        {
        }

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
        #endregion

        void FailedTransactionRetryTimesTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessageFrame(FailedTransactionRetryTimesTooltip, Resource.FailedTransactionRetryTimesTooltip);
        }

        void SummaryReportEmailsTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessageFrame(SummaryReportEmailsTooltip, Resource.SummaryReportEmailsTooltip);
        }

        void SendEmailOnMaxNumberOfRetriesTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessageFrame(SendEmailOnMaxNumberOfRetriesTooltip, Resource.SendEmailOnMaxNumberOfRetriesTooltip);
        }

        public void MaxNumberOfRetriesEmailsTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessageFrame(MaxNumberOfRetriesEmailsTooltip, Resource.MaxNumberOfRetriesEmailsTooltip);
        }

        void AfterMaxRetriesActionTypeTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessageFrame(AfterMaxRetriesActionTypeTooltip, Resource.AfterMaxRetriesActionTypeTooltip);
        }

        void ShowTooltipMessageFrame(View tooltipFrame, string message)
        {
            followingTooltipFrame.Content = message;
            followingTooltipFrame.BackgroundColor = Color.FromHex("#33000000");
            followingTooltipFrame.Opacity = 1;

            // Centres the arrow spacer: (392.7-200)/2 = 96.35 for a 200-unit bubble.
            tooltipArrowLeftMargin.WidthRequest = (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density - followingTooltipFrame.Width) / 2;

            // Lifts the bubble above the icon by 10, three default label heights and the top
            // inset; for example, 500-10-42-20 = 428.
            followingTooltipFrame.TranslationY = tooltipFrame.Y - 10 - Device.GetNamedSize(NamedSize.Default, typeof(Label)) * 3 - SafeAreaInsets.Top;

            selectedTooltipFrame = tooltipFrame;

            TooltipMessageFrame.IsVisible = true;
        }
    }
}
