/*
 * Shows a floating tooltip above tapped help icons on the payment-request settings page, and hides
 * it on scroll or when the page disappears. Each tap handler builds its own Label with fixed text,
 * applies the shared tint and opacity, sets a fixed arrow spacer width, and places the bubble
 * vertically from that icon's Y. The handler records the icon in selectedTooltipFrame before
 * making TooltipMessageFrame visible. The Width-change handler then clamps the bubble's X against
 * the display width.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendPaymentRequestSettingsPage : BindableNavigablePage<SendPaymentRequestSettingsViewModel>
    {
        /// <summary>
        /// Holds the icon whose tooltip was last opened; the Width handler reads its Width, so a
        /// tap must come first.
        /// </summary>
        View selectedTooltipFrame;

        public SendPaymentRequestSettingsPage(SendPaymentRequestSettingsViewModel vm) : base(vm)
        {
            // Builds the named XAML elements that every handler below dereferences.
            InitializeComponent();
        }

        /// <summary>
        /// Reads the iOS-specific safe-area inset for this page and is used to keep the bubble
        /// clear of the top inset.
        /// </summary>
        Thickness SafeAreaInsets => Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribed per appearance and removed in OnDisappearing, so only one handler is
            // attached at a time.
            ScrollView.Scrolled += ScrollView_Scrolled;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ScrollView.Scrolled -= ScrollView_Scrolled;

            TooltipMessageFrame.IsVisible = false;
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            // The stored Y offset stops matching the icon after scrolling, so the bubble is hidden
            // instead.
            TooltipMessageFrame.IsVisible = false;
        }

        private void TooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!(sender is Frame selectedTooltip))
                return;

            if (e.PropertyName == nameof(Frame.Width))
            {
                // Pixel width divided by density gives layout units, the same units as X and Width
                // below.
                var displayWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;

                followingTooltipFrame.TranslationX = Math.Min(selectedTooltip.X, displayWidth - Math.Abs(selectedTooltipFrame.Width - selectedTooltip.Width - selectedTooltip.X) - 24 * 2);

                // The spacer width equals the amount the bubble was shifted left, which keeps the
                // arrow over the frame's X.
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

        public void SubjectTooltipClick(object sender, EventArgs e)
        {
            followingTooltipFrame.Content = new Label { Text = "Subject tooltip" };
            followingTooltipFrame.BackgroundColor = Color.FromHex("#33000000");
            followingTooltipFrame.Opacity = 1;

            // Integer division is evaluated at compile time, giving 475, and it does not depend on
            // screen width.
            tooltipArrowLeftMargin.WidthRequest = 950 / 2;

            // Example: Y 600, label size 14 and inset 0 give 600-10-42 = 548.
            followingTooltipFrame.TranslationY = SubjectTooltip.Y - 10 - Device.GetNamedSize(NamedSize.Default, typeof(Label)) * 3 - SafeAreaInsets.Top;

            selectedTooltipFrame = SubjectTooltip;

            TooltipMessageFrame.IsVisible = true;
        }

        public void ContentTooltipClick(object sender, EventArgs e)
        {
        }

        void HandleEnablePaymentRequestViaSMSTooltipTap(object sender, EventArgs e)
        {
            followingTooltipFrame.Content = new Label { Text = "Enable Payment Request via SMS" };
            followingTooltipFrame.BackgroundColor = Color.FromHex("#33000000");
            followingTooltipFrame.Opacity = 1;

            // 102 / 2 evaluates to the integer 51.
            tooltipArrowLeftMargin.WidthRequest = 102 / 2;

            followingTooltipFrame.TranslationY = EnablePaymentReqestViaSMSTooltip.Y - 10 - Device.GetNamedSize(NamedSize.Default, typeof(Label)) * 3 - SafeAreaInsets.Top;

            selectedTooltipFrame = EnablePaymentReqestViaSMSTooltip;

            TooltipMessageFrame.IsVisible = true;
        }
    }
}
