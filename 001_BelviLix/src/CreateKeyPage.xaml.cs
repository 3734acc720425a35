/*
 * Page code-behind that passes its view model to the base page, dismisses the keyboard on scroll,
 * and shows tooltip frames when info buttons are tapped. Both tooltip handlers call one helper
 * that fades a frame in and writes their message into its first label.
 */
using System;
using System.Linq;
using Xamarin.Forms;


namespace BelviLix
{
    public partial class CreateKeyPage : BindableNavigablePage<CreateKeyViewModel>
    {
        public CreateKeyPage(CreateKeyViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        { }

        protected override void OnDisappearing()
        { }

        void TooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsVisible" && sender is View view)
            {
                view.IsVisible = false;
            }
        }

        void Scroll_Scrolled(object sender, ScrolledEventArgs e)
        {
            this.HideKeyboard();
        }

        void iFieldsTypeTooltiClick(object sender, EventArgs e)
        {
            this.ShowTooltipMessageFrame(this.iFieldsTypeTooltipMessageFrame, "Allow using card number fields created by the following JS/CSS libraries.");
        }

        void AllowedIPsTooltiClick(object sender, EventArgs e)
        {
            this.ShowTooltipMessageFrame(this.AllowedIPsTooltipMessageFrame, "If you have a specific IP that you would like to restrict this key from being used, enter the IPs here delimited.");
        }

        private void ShowTooltipMessageFrame(View tooltipFrame, string message)
        {
            // An already visible frame is left alone, so repeated taps neither restart the fade
            // nor rewrite the text.
            if (tooltipFrame.IsVisible)
                return;

            // Zeroing opacity first keeps the frame from showing fully opaque before the unawaited
            // FadeTo animates it.
            tooltipFrame.Opacity = 0;
            tooltipFrame.IsVisible = true;
            tooltipFrame.FadeTo(1);

            // The message is written only when the frame holds a StackLayout with a Label child.
            if (tooltipFrame is Frame frame &&
                frame.Content is StackLayout stackLayout &&
                stackLayout.Children.FirstOrDefault(x => x is Label) is Label messageLabel &&
                messageLabel.Text != message)
            {
                messageLabel.Text = message;
            }
        }
    }
}
